/*
 * Application configuration section that holds the Licensing element and a flag, defaulting to
 * true when absent, that lets the user change the default storage folder.
 */
using System.Configuration;
using Lorsatro.SELDATRA.Configuration;

namespace Lorsatro.SELDATRA
{
    public class CommonAppConfigSection : ConfigurationSectionBase
    {
        private const string LicensingElement = @"Licensing";
        private const string AllowUserToChangeDefaultStorageFolderKey = @"allowUserToChangeDefaultStorageFolder";

        /// <summary>
        /// The attribute name and the GetValue/SetValue key use the same constant, which keeps the
        /// declared property and the stored value in step.
        /// </summary>
        [ConfigurationProperty(LicensingElement)]
        public LicensingElement Licensing
        {
            get { return GetValue<LicensingElement>(LicensingElement); }
            set { SetValue(LicensingElement, value); }
        }

        [ConfigurationProperty(AllowUserToChangeDefaultStorageFolderKey, DefaultValue = true)]
        public bool AllowUserToChangeDefaultStorage
        {
            get { return GetValue<bool>(AllowUserToChangeDefaultStorageFolderKey); }
            set { SetValue(AllowUserToChangeDefaultStorageFolderKey, value); }
        }
    }
}
