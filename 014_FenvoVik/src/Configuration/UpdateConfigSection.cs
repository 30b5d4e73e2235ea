/*
 * Configuration section holding one required attribute, the update server URL, so loading the
 * section fails when the attribute is absent.
 */
using System.Configuration;


namespace FenvoVik.Configuration
{
    public class UpdateConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("updateServerUrl", IsRequired = true)]
        public string UpdateServerUrl
        {
            get { return (string)this["updateServerUrl"]; }
            set { this["updateServerUrl"] = value; }
        }
    }
}
