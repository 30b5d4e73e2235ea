using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// Activation response.
    /// Helper class to be able to manage private setter as serialization through WCF do.
    /// </summary>
    public class AccountActivation
    {
        /// <summary>
        /// Shared value for "no account": not created, undefined type, and empty strings rather
        /// than null for every credential field. Every user of this field gets the same instance,
        /// so changing it through the internal setters affects them all.
        /// </summary>
        internal static AccountActivation Uninitialized = new AccountActivation { AccountStatus = AccountStatus.NotCreated, AccountType = AccountType.Undefined, ZalvatroDomain = string.Empty, ZalvatroUserId = string.Empty, ZalvatroPassword = string.Empty };

        /// <summary>
        /// New account status.
        /// </summary>
        public AccountStatus AccountStatus { get; internal set; }

        /// <summary>
        /// New account type.
        /// </summary>
        public AccountType AccountType { get; internal set; }

        /// <summary>
        /// Zalvatro account domain.
        /// </summary>
        public string ZalvatroDomain { get; internal set; }

        /// <summary>
        /// Zalvatro account password.
        /// </summary>
        public string ZalvatroPassword { get; internal set; }

        /// <summary>
        /// Zalvatro account user identifier.
        /// </summary>
        public string ZalvatroUserId { get; internal set; }
    }
}
