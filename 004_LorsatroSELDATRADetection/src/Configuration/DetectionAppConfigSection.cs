/*
 * Exposes four settings of an application configuration section as typed properties: whether the
 * account activation screen is allowed, whether test data is displayed, the detection service
 * address and whether a stub is used. Each property reads and writes through the base class under
 * its attribute key. The ConfigurationProperty attribute supplies the value returned when the key
 * is absent from the file.
 */
using System.Configuration;
using Lorsatro.SELDATRA.Configuration;

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    public class DetectionAppConfigSection : ConfigurationSectionBase
    {
        /// <summary>
        /// Attribute names as written in the configuration file; each is shared by a property's
        /// attribute and its accessors so the two use the same key.
        /// </summary>
        const string AllowAccountActivationUIKey = "allowAccountActivationUI";
        const string DisplayTestDataKey = "displayTestData";
        const string ServiceUrlKey = "serviceUrl";
        const string UseStubKey = "useStub";

        /// <summary>
        /// Defaults are constants because attribute arguments must be compile-time constants.
        /// </summary>
        private const bool AllowAccountActivationUIDefaultValue = true;
        private const string ServiceUrlDefaultValue = "http://ws.detection.example:8082/DetectionServicev3.svc";

        [ConfigurationProperty(AllowAccountActivationUIKey, DefaultValue = AllowAccountActivationUIDefaultValue)]
        public bool AllowAccountActivationUI
        {
            get
            {
                return base.GetValue<bool>(AllowAccountActivationUIKey);
            }
            set
            {
                base.SetValue(AllowAccountActivationUIKey, value);
            }
        }

        [ConfigurationProperty(DisplayTestDataKey, DefaultValue = false)]
        public bool DisplayTestData
        {
            get
            {
                return base.GetValue<bool>(DisplayTestDataKey);
            }
            set
            {
                base.SetValue(DisplayTestDataKey, value);
            }
        }

        [ConfigurationProperty(ServiceUrlKey, DefaultValue = ServiceUrlDefaultValue)]
        public string ServiceUrl
        {
            get
            {
                return base.GetValue<string>(ServiceUrlKey);
            }
            set
            {
                base.SetValue(ServiceUrlKey, value);
            }
        }

        [ConfigurationProperty(UseStubKey, DefaultValue = false)]
        public bool UseStub
        {
            get
            {
                return base.GetValue<bool>(UseStubKey);
            }
            set
            {
                base.SetValue(UseStubKey, value);
            }
        }
    }
}
