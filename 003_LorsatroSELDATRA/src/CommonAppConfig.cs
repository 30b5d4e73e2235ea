/*
 * Licensing settings (editor name, software name, license key) are loaded once, in the
 * constructor, from a shared configuration file under the machine-wide CommonApplicationData
 * folder. The file path joins that folder with the inherited RelativePath and ConfigFileName. The
 * "Common" section is then read through the inherited GetCustomSection. If opening the file or
 * reading the section throws, the properties are set from their declared defaults instead.
 */
using System;
using System.ComponentModel;
using System.IO;
using Lorsatro.SELDATRA.Api;

namespace Lorsatro.SELDATRA
{

    public class CommonAppConfig : ConfigBase
    {
       
        private const string LicensingCategory = "Licensing";

        public CommonAppConfig()
        {
            ReadValuesFromConfigFile();
        }

        /// <summary>
        /// The category, display name and description attributes label the property when it is
        /// shown in a property grid.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute(LicensingCategory)]
        [DisplayName("Nom de l'éditeur")]
        [Description("Nom de l'éditeur.")]
        public String EditorName { get; set; }

        [DefaultValue("")]
        [CategoryAttribute(LicensingCategory)]
        [DisplayName("Nom du logiciel")]
        [Description("Nom du logiciel.")]
        public String SoftwareName { get; set; }

        [DefaultValue("")]
        [CategoryAttribute(LicensingCategory)]
        [DisplayName("Clé de license")]
        [Description("Clé de license.")]
        public String LicenseKey { get; set; }


        private void ReadValuesFromConfigFile()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            folder = Path.Combine(folder, RelativePath);

            var configFile = Path.Combine(folder, ConfigFileName);

            // get the configuration file
            var configFileMap = new System.Configuration.ExeConfigurationFileMap
                {
                    ExeConfigFilename = configFile
                };

            CommonAppConfigSection section;
            System.Configuration.Configuration config;

            try
            {
                // ConfigurationUserLevel.None selects the settings that apply to all users, not
                // per-user roaming or local ones.
                config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration
                    (configFileMap, System.Configuration.ConfigurationUserLevel.None);
                section = GetCustomSection<CommonAppConfigSection>(config, "Common");
            }
            catch (Exception)
            {

                // Use default values
                InitPropertiesFromDefaultValues();
                return;
            }

            // Load values from file
            EditorName = section.Licensing.EditorName;
            SoftwareName = section.Licensing.SoftwareName;
            LicenseKey = section.Licensing.LicenseKey;
        }
    }
}
