namespace Lorsatro.SELDATRA.Processing.Import
{
	/// <summary>
	/// Represents the state of a wizard command
	/// </summary>
	public enum CommandState
	{
		/// <summary>
		/// the command is enabled
		/// </summary>
		Enabled,

		/// <summary>
		/// the command is disabled
		/// </summary>
		Disabled,

		/// <summary>
		/// the command is hidden
		/// </summary>
		Hidden
	}
}
