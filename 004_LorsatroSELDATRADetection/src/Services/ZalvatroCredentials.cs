/*
 * Holds a domain, user id and password that are set after construction and served through two
 * interfaces: the internal one returns the stored strings, while the public one filters them
 * through the type of the account given at construction.
 */
namespace Lorsatro.SELDATRA.Detection.Services
{
    using System.Runtime.InteropServices;
    using Internal;
    using API.Detection;

    /// <summary>
    /// The public members return the real values only for Zalvatro accounts and an empty string
    /// otherwise. The internal interface always returns what was set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("9e855a32-670f-4649-9066-86e6538501c0")]
    public class ZalvatroCredentials : IZalvatroCredentials, IInternalZalvatroCredentials
    {
        private string _domain;
        private string _password;
        private readonly Account _account;
        private string _userId;

        internal ZalvatroCredentials(Account account)
        {
            _account = account;
        }

        /// <summary>
        /// Until this is called all three values are null, so the internal interface returns null
        /// and the public one returns null for a Full account and an empty string otherwise.
        /// </summary>
        public void SetCredentials(string domain, string userId, string password)
        {
            _domain = domain;
            _userId = userId;
            _password = password;
        }

        // Seul cas où on expose les vraies valeurs ...
        private string GetExposedValue(string value)
        {
            // Only an account of type Full yields the stored value; any other type yields an empty
            // string, even when the stored value is null. The type is read on every access, so a
            // later change to it changes what the public members return.
            return _account.Type == AccountType.Full ? value : string.Empty;
        }

        /// <summary>
        /// These explicit members skip the account check; only a caller holding an
        /// IInternalZalvatroCredentials reference can reach them.
        /// </summary>
        string IInternalZalvatroCredentials.Domain
        {
            get { return _domain; }
        }

        string IInternalZalvatroCredentials.Password
        {
            get { return _password; }
        }

        string IInternalZalvatroCredentials.UserId
        {
            get { return _userId; }
        }

        #region IZalvatroCredentials & IInternalZalvatroCredentials Members

        public string Domain
        {
            get { return GetExposedValue(_domain); }
        }

        public string Password
        {
            get { return GetExposedValue(_password); }
        }

        public string UserId
        {
            get { return GetExposedValue(_userId); }
        }

        #endregion
    }
}
