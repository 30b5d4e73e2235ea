namespace Lorsatro.SELDATRA.Processing.Formatter
{
	/// <summary>
	/// Indicates the action that has been acheived by a rule
	/// </summary>
	public enum FormatRuleAction
	{
		/// <summary>
		/// Nothing has been modified
		/// </summary>
		None,

		/// <summary>
		/// the element value has been changed
		/// </summary>
		ValueChanged,

		/// <summary>
		/// the item type is changed
		/// </summary>
		ItemTypeChanged,

		/// <summary>
		/// the item is deleted
		/// </summary>
		ItemDeleted,

		/// <summary>
		/// the value validation failed against the type
		/// </summary>
		ValidationFailed,

		/// <summary>
		/// the item has been created
		/// </summary>
		ItemCreated
	}
}
