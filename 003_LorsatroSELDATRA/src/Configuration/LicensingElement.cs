/*
 * Maps three string attributes of the Licensing element to properties. Each property reads and
 * writes the element's indexer under its attribute name, and an absent attribute reads as the
 * empty string through DefaultValue.
 */
using System.Configuration;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// The &lt;Licensing editorName="" softwareName="" licenseKey="" /&gt; element of the common
    /// application section.
    /// </summary>
    public class LicensingElement : ConfigurationElement
    {
        /// <summary>
        /// The same constants feed both the ConfigurationProperty attributes and the indexers, so
        /// the declared names and the accessed names cannot drift apart.
        /// </summary>
        private const string EditorNameKey = "editorName";
        private const string SoftwareNameKey = "softwareName";
        private const string LicenseKeyKey = "licenseKey";

        [ConfigurationProperty(EditorNameKey, DefaultValue = "")]
        public string EditorName
        {
            get { return (string)this[EditorNameKey]; }
            set { this[EditorNameKey] = value; }
        }

        [ConfigurationProperty(SoftwareNameKey, DefaultValue = "")]
        public string SoftwareName
        {
            get { return (string)this[SoftwareNameKey]; }
            set { this[SoftwareNameKey] = value; }
        }

        [ConfigurationProperty(LicenseKeyKey, DefaultValue = "")]
        public string LicenseKey
        {
            get { return (string)this[LicenseKeyKey]; }
            set { this[LicenseKeyKey] = value; }
        }
    }
}
