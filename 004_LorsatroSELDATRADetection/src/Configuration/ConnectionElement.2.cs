/*
 * Maps the connection element of the per-user configuration file. Account and user id pass
 * straight through, while the password goes through CryptoHelper.Encrypt on write and
 * CryptoHelper.SafeDecrypt on read, so the file holds only the transformed form.
 */
#region Using

using System.Configuration;
using Lorsatro.SELDATRA.Infrastructure;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    public class ConnectionElement : ConfigurationElement
    {
        private const string AccountKey = "account";
        private const string PasswordKey = "password";
        private const string UserIdKey = "userId";

        [ConfigurationProperty(AccountKey, DefaultValue = "")]
        public string Account
        {
            get { return GetValue<string>(AccountKey); }
            set { SetValue(AccountKey, value); }
        }

        [ConfigurationProperty(PasswordKey, DefaultValue = "")]
        public string Password
        {
            // The getter runs SafeDecrypt on the stored text, which pairs with the Encrypt call in
            // the setter. DetectionUserConfig.ZalvatroPassword relies on this pair to hand callers
            // the untransformed value.
            get { return CryptoHelper.SafeDecrypt(GetValue<string>(PasswordKey)); }
            set { SetValue(PasswordKey, CryptoHelper.Encrypt(value)); }
        }

        [ConfigurationProperty(UserIdKey, DefaultValue = "")]
        public string UserId
        {
            get { return GetValue<string>(UserIdKey); }
            set { SetValue(UserIdKey, value); }
        }

        private T GetValue<T>(string name)
        {
            return (T)this[name];
        }

        private void SetValue(string name, object value)
        {
            this[name] = value;
        }
    }
}
