/*
 * Maps the Detection section of the machine-wide configuration file read by DetectionAppConfig. It
 * carries a service URL, which defaults to a built-in address, and a test-mode flag, which
 * defaults to false.
 */
#region Using

using System.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    public class DetectionAppConfigSection : ConfigurationSection
    {
        private const string DefaultServiceUrl =
            "http://ws-detect.zalvatro.com/Detection/WS/DetectionService.svc";

        private const string ServiceUrlKey = "serviceUrl";
        private const string UseStubKey = "useStub";

        /// <summary>
        /// The attribute names here are written as literals and must stay equal to ServiceUrlKey
        /// and UseStubKey, because the accessors look values up by those keys.
        /// </summary>
        [ConfigurationProperty("serviceUrl", DefaultValue = DefaultServiceUrl)]
        public string ServiceUrl
        {
            get { return GetValue<string>(ServiceUrlKey); }
            set { SetValue(ServiceUrlKey, value); }
        }

        [ConfigurationProperty("useStub", DefaultValue = false)]
        public bool UseStub
        {
            get { return GetValue<bool>(UseStubKey); }
            set { SetValue(UseStubKey, value); }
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
