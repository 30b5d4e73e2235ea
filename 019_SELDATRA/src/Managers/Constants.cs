/*
 * Defines French labels for operations and named alert frequencies.
 */
namespace SELDATRA.Managers {
	public static class Constants {
		public const string OPER_SEARCH_NEW_DEALS = "Nouvelles affaires";
		public const string OPER_SEARCH_UPDATED_DEALS = "Affaires modifiées";
		public const string OPER_LOAD_ZALVATRO_MESSAGES = "Messages ZALVATRO";
		public const string OPER_TEST_CONNECTION = "Test connectivité";
		public const string OPER_INIT = "Intialisation";
		public const string OPER_ALERT = "Alertes";
	}

	/// <summary>
	/// Casting a member to int yields its listed value, so Normales gives 120.
	/// </summary>
	public enum FriendlyAlertFrequency {
		Fréquentes = 30,
		Rapprochés = 60,
		Normales = 120,
		BiJournalières = 240,
		Journalières = 1440
	}
}
