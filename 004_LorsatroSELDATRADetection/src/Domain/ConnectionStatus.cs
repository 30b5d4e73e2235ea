#region Using directives

using System;

#endregion

namespace Lorsatro.SELDATRA.Detection.Domain
{
	/// <summary>
	/// Représente les information en retour de l'appel de le méthode de connexion.
	/// </summary>
	public class ConnectionStatus
	{
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="ConnectionStatus"/>.
		/// </summary>
		/// <param name="state">L'état du compte associé à la connexion.</param>
		/// <exception cref="ArgumentNullException">La valeur du paramètre <paramref name="state"/> est <see langword="null" />.</exception>
		public ConnectionStatus(AccountState state)
		{
			// Rejecting null means AccountState is never null. The private setter keeps it from
			// being replaced after construction.
			if (state == null)
				throw new ArgumentNullException("state");

			AccountState = state;
			Credentials = new Credentials();
		}

		public ConnectionStatus() : this(new AccountState()) { }

		#region Public properties

		/// <summary>
		/// Obtient ou définit le jeton d'identification de la connexion.
		/// </summary>
		/// <value>Contient la valeur du jeton d'identification.</value>
		public string Token
		{
			// Set by the caller after construction. It stays null until assigned.
			get;
			set;
		}

		/// <summary>
		/// Obtient l'état actuel du compte.
		/// </summary>
		/// <value>Contient une instance de type <see cref="AccountState"/> représentant l'état actuel du compte.</value>
		public AccountState AccountState
		{
			get; private set;
		}

		public bool AllowTrialActivation { get; set; }

		public Credentials Credentials { get; private set; }
		#endregion
	}
}
