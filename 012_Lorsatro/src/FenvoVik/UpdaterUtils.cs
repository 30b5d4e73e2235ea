namespace FenvoVik
{
	public static class UpdaterUtils
	{
		#region Private Fields

		/// <summary>
		/// The "Global\" prefix puts the mutex in the machine-wide namespace. appId is inserted
		/// verbatim: "Global\FenvoVik.running_App1".
		/// </summary>
		private const string IsRunningMutexPattern = "Global\\FenvoVik.running_{0}";
		private const string IsUpdatingMutexPattern = "Global\\FenvoVik.updating_{0}";

		#endregion

		#region Public Methods

		public static string GetRunningMutexName(string appId)
		{
			return string.Format(IsRunningMutexPattern, appId);
		}

		public static string GetUpdatingMutexName(string appId)
		{
			return string.Format(IsUpdatingMutexPattern, appId);
		}

		#endregion
	}
}
