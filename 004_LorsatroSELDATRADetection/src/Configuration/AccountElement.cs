/*
 * Stores three attributes of the account element as strings through the base class's typed get and
 * set. The two flags are kept as text rather than booleans, and every attribute reads as empty
 * when it is absent.
 */
using System.Configuration;
using Lorsatro.SELDATRA.Configuration;

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    /// <summary>
    /// Detection/Account of the user configuration: the account key and the hidden flags, kept as
    /// text (DetectionUserConfig parses them).
    /// </summary>
    public class AccountElement : ConfigurationElementBase
    {
        /// <summary>
        /// Each constant names both the ConfigurationProperty and the key passed to GetValue and
        /// SetValue, so the two must stay equal.
        /// </summary>
        private const string KeyKey = "key";
        private const string IsLicenceValidKey = "isLicenceValid";
        private const string TrialAccountAlreadyActivatedKey = "trialAccountAlreadyActivated";

        [ConfigurationProperty(KeyKey, DefaultValue = "")]
        public string Key
        {
            get { return GetValue<string>(KeyKey); }
            set { SetValue(KeyKey, value); }
        }

        [ConfigurationProperty(IsLicenceValidKey, DefaultValue = "")]
        public string IsLicenceValid
        {
            get { return GetValue<string>(IsLicenceValidKey); }
            set { SetValue(IsLicenceValidKey, value); }
        }

        [ConfigurationProperty(TrialAccountAlreadyActivatedKey, DefaultValue = "")]
        public string TrialAccountAlreadyActivated
        {
            get { return GetValue<string>(TrialAccountAlreadyActivatedKey); }
            set { SetValue(TrialAccountAlreadyActivatedKey, value); }
        }
    }
}
