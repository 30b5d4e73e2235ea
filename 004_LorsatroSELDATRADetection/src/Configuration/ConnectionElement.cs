#region Using

using System.Configuration;
using System.Security.Cryptography;
using Lorsatro.SELDATRA.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    /// <summary>
    /// Represents the Connection element in the DetectionUserConfigSection.
    /// </summary>
    public class ConnectionElement : ConfigurationElementBase
    {
        #region Constants

        /// <summary>
        /// These keys are the attribute names in the saved configuration, so renaming one stops
        /// existing values from being read back.
        /// </summary>
        private const string AccountKey = "account";

        private const string PasswordKey = "password";

        private const string UserIdKey = "userId";

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>The account.</value>
        [ConfigurationProperty(AccountKey, DefaultValue = "")]
        public string Account
        {
            get { return GetValue<string>(AccountKey); }
            set { SetValue(AccountKey, value ); }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [ConfigurationProperty(PasswordKey, DefaultValue = "")]
        public string Password
        {
            // Only the password goes through GetSecuredString/SetSecuredString, so the stored
            // attribute holds whatever those helpers write rather than a value read through
            // GetValue.
            get { return GetSecuredString(PasswordKey); }
            set { SetSecuredString(PasswordKey, value ); }
        }

        /// <summary>
        /// Gets or sets the User ID.
        /// </summary>
        /// <value>The User ID.</value>
        [ConfigurationProperty(UserIdKey, DefaultValue = "")]
        public string UserId
        {
            get { return GetValue<string>(UserIdKey); }
            set { SetValue(UserIdKey, value ); }
        }

        #endregion
    }

}
