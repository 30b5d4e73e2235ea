/*
 * Holds the machine-wide application settings: whether to run in test (stub) mode, and the service
 * URL. Both are read once at construction from a configuration file under the common application
 * data folder. The constructor stores the execution context before loading the Detection section,
 * because UseStub consults that context on every read. When loading fails, the base-class defaults
 * are applied instead and the file is not consulted again.
 */
#region Using

using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    /// <summary>
    ///   paramètres de configuration de l'application
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("89A9E018-74DD-460b-96E1-982219C2F124")]
    public class DetectionAppConfig : ConfigBase, IDetectionAppConfig
    {
        private const string MiscCategory = "(divers)";
        private const string ServiceCategory = "Service";
        private readonly ExecContext _context;

        /// <summary>
        /// Holds the value read from the file or set by a caller. It is returned only when the
        /// process is not running in ExecutableFile mode.
        /// </summary>
        private bool _useStub;

        public DetectionAppConfig(ExecContext context)
        {
            _context = context;
            ReadValuesFromConfigFile();
        }

        /// <summary>
        ///   Lecture des variables depuis un fichier de configuration
        /// </summary>
        private void ReadValuesFromConfigFile()
        {
            string commonFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Lorsatro\\SELDATRA"
                );
            string configFilePath = Path.Combine(commonFolder, "SELDATRA.config");
            ExeConfigurationFileMap cfgFileMap =
                new ExeConfigurationFileMap { ExeConfigFilename = configFilePath };
            System.Configuration.Configuration config;
            DetectionAppConfigSection section;
            // Opening the file and looking up the section share one try block. An exception from
            // either step therefore skips both assignments below and leaves the properties to
            // InitPropertiesFromDefaultValues.
            try
            {
                config = ConfigurationManager.OpenMappedExeConfiguration(cfgFileMap, ConfigurationUserLevel.None);
                section = GetCustomSection<DetectionAppConfigSection>(config, "Detection");
            }
            catch
            {
                InitPropertiesFromDefaultValues();
                return;
            }

            UseStub = section.UseStub;
            ServiceUrl = section.ServiceUrl;
        }

        /// <summary>
        ///   permet d'obtenir/définir la statut d'activation du mode test
        /// </summary>
        [DefaultValue(false)]
        [Category(MiscCategory)]
        [Description("Indique s'il faut utiliser le mode de test.")]
        [DisplayName("Mode test")]
        public bool UseStub
        {
            get
            {
                // In ExecutableFile mode, test mode is forced on regardless of what the file or a
                // setter supplied.
                if (_context.ExecutionMode == ExecutionMode.ExecutableFile)
                {
                    return true;
                }
                return _useStub;
            }
            set { _useStub = value; }
        }

        /// <summary>
        ///   permet d'obtenir/définir l'URL du service ZALVATRO
        /// </summary>
        [Category(ServiceCategory)]
        [DefaultValue("")]
        [Description("URL du service ZALVATRO.")]
        [DisplayName("URL du service")]
        public string ServiceUrl { get; set; }
    }
}
