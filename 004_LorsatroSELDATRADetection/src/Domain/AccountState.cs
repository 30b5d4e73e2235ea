/*
 * Holds an account's key, status, type, data and trial state. Data and Trial are created in the
 * constructor and cannot be replaced from outside. Key, Status and Type are set only within the
 * assembly.
 */
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
	/// <summary>
	/// Data of account helpers returned by the account manager.
	/// </summary>
	public class AccountState
	{
		public AccountState()
		{
			Data = new AccountData();
			Trial = new TrialAccountState();
		}

		public AccountData Data
		{
			get;
			private set;
		}

		public string Key
		{
			get;
			internal set;
		}

		public AccountStatus Status
		{
			get;
			internal set;
		}
		public TrialAccountState Trial
		{
			get;
			private set;
		}

		public AccountType Type
		{
			get;
			internal set;
		}
	}
}
