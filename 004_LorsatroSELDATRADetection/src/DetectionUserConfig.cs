/*
 * Exposes per-user detection settings backed by a configuration file in the user's local
 * application data folder. The constructor opens that file and ensures both the Common and
 * Detection sections exist, creating and saving any that cannot be loaded. It then wraps the
 * Detection section's proxy element in a DetectionProxyConfiguration. Properties read and write
 * only the in-memory section objects, and nothing reaches disk until Save. Save writes the whole
 * file and then raises OnConfigurationChanged, so that subscribers such as DetectionEngine rebuild
 * their state.
 */
#region Using

using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.Api.Detection;
using Lorsatro.SELDATRA.Api.Detection.Services;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Detection.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection
{
    /// <summary>
    ///   paramètres utilisateur
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("71CF0278-C073-43b0-8E20-A5978100D8EC")]
    public class DetectionUserConfig : ConfigBase, IDetectionUserConfig
    {
        private const string UICategory = "Interface Utilisateur";
        private const string ProxyCategory = "Proxy";
        private const string SectionName = "Detection";
        private const string SectionType = "Lorsatro.SELDATRA.Detection.Configuration.DetectionUserConfigSection, Lorsatro.SELDATRA.Detection, Culture=neutral";
        private const string ZalvatroCategory = "Connexion ZALVATRO";
        private const string CommonSectionName = "Common";
        private const string CommonSectionType = "Lorsatro.SELDATRA.Configuration.CommonUserConfigSection, Lorsatro.SELDATRA.Core, Culture=neutral";

        /// <summary>
        /// The opened configuration is shared by both sections. Save writes through it, so changes
        /// made through either section end up in one file.
        /// </summary>
        private System.Configuration.Configuration _config;

        /// <summary>
        /// Built only after _section is loaded, because its constructor copies the proxy values out
        /// of the section.
        /// </summary>
        private DetectionProxyConfiguration _proxySettings;
        private DetectionUserConfigSection _section;
        private CommonUserConfigSection _commonSection;

        public DetectionUserConfig()
        {
            ReadValuesFromConfigFile();
        }

        ///<summary>
        ///  Lecture des variables depuis un fichier de configuration
        ///</summary>
        private void ReadValuesFromConfigFile()
        {
            string pf = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var lcu = Path.Combine(pf, "Lorsatro\\SELDATRA");

            string fileName = Path.Combine(lcu, "SELDATRA.config");
            var map = new ExeConfigurationFileMap
            {
                ExeConfigFilename = fileName
            };
            // Opening sits outside any try, so a failure here propagates out of the constructor.
            // The steps that follow rely on _config being set.
            _config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            try
            {
                _commonSection = GetCustomSection<CommonUserConfigSection>(_config, CommonSectionName);
            }
            catch
            {
                // A Common section that cannot be read is replaced by a new one. It is registered
                // under its assembly-qualified type name so the written file can be read back into
                // the same class, and then saved at once.
                _commonSection = new CommonUserConfigSection();
                _commonSection.SectionInformation.Type = CommonSectionType;
                _config.Sections.Add(CommonSectionName, _commonSection);
                // A Save during construction can find no handler attached to
                // OnConfigurationChanged yet, so these saves write the file without notifying
                // anyone.
                Save();
            }
            try
            {
                _section = GetCustomSection<DetectionUserConfigSection>(_config, SectionName);

                // When the proxy element reports NeedUpdgrade, the file is saved right away with
                // no other change made here.
                if (_section.Proxy.NeedUpdgrade)
                {
                    Save();
                }
            }
            catch
            {
                // A Detection section that cannot be read is replaced by a new one, typed and
                // added to the configuration. Base-class defaults are then applied and the file is
                // saved.
                _section = new DetectionUserConfigSection();
                _section.SectionInformation.Type = SectionType;
                _config.Sections.Add(SectionName, _section);
                InitPropertiesFromDefaultValues();
                Save();
            }

            _proxySettings = new DetectionProxyConfiguration(this, _section);
        }

        /// <summary>
        ///   Obtient ou définit la fréquence temporelle de recherches des alertes
        /// </summary>
        public AlertFrequency AlertFrequency
        {
            get
            {
                // Unknown stored numbers fall back to AnHour. For example, a file holding
                // frequency 99 yields AnHour, whereas a missing attribute takes the element
                // default, TwoHours.
                switch (_section.Alert.Frequency)
                {
                    case (int)AlertFrequency.HalfAnHour:
                        return AlertFrequency.HalfAnHour;
                    case (int)AlertFrequency.AnHour:
                        return AlertFrequency.AnHour;
                    case (int)AlertFrequency.TwoHours:
                        return AlertFrequency.TwoHours;
                    case (int)AlertFrequency.FourHours:
                        return AlertFrequency.FourHours;
                    default:
                        return AlertFrequency.AnHour;
                }
            }
            // Stores the enum's underlying number, which is kept in memory until Save.
            set { _section.Alert.Frequency = (int)value; }
        }

        /// <summary>
        ///   Obtient ou définit l'affichage de l'écran de surveillance indiquant la détection d'une affaire
        /// </summary>
        [Category(UICategory)]
        [Description("Indique si les notifications doivent être affichées sur le bureau.")]
        [DisplayName("Afficher les notifications")]
        public bool DisplayAlerts
        {
            get { return _section.UI.DisplayAlerts; }
            set { _section.UI.DisplayAlerts = value; }
        }

        /// <summary>
        /// Backed by the Common section rather than by the Detection section's own
        /// defaultStorageFolder attribute.
        /// </summary>
        public string DefaultStorageFolder
        {
            get { return _commonSection.DefaultStorageFolder; }
            set { _commonSection.DefaultStorageFolder = value; }
        }

        /// <summary>
        ///   permet d'obtenir des paramètres de configuration du proxy
        /// </summary>
        [DisplayName("Proxy")]
        [Category(ProxyCategory)]
        [Description("Paramètres du proxy.")]
        public IProxySettings ProxySettings
        {
            // The same object is returned on every read. Its Save copies its values back into the
            // section and then calls Save here.
            get { return _proxySettings; }
        }

        /// <summary>
        ///   permet de récupérer l'identifiant de connexion ZALVATRO
        /// </summary>
        [DisplayName("Compte")]
        [Description("Compte de connexion au serveur ZALVATRO.")]
        [DefaultValue("")]
        [Category(ZalvatroCategory)]
        public string ZalvatroAccount
        {
            get { return _section.Connection.Account; }
            set { _section.Connection.Account = value; }
        }

        /// <summary>
        ///   permet de récupérer le mot de passe de connexion ZALVATRO
        /// </summary>
        [DefaultValue("")]
        [Description("Mot de passe de connexion au serveur ZALVATRO.")]
        [DisplayName("Mot de passe")]
        [Category(ZalvatroCategory)]
        public string ZalvatroPassword
        {
            // Passes through ConnectionElement's encrypt and decrypt pair, so the file never holds
            // the value as the caller supplied it.
            get { return _section.Connection.Password; }
            set { _section.Connection.Password = value; }
        }

        /// <summary>
        ///   permet de récupérer l'identifiant de l'entreprise auprès de ZALVATRO
        /// </summary>
        [Category(ZalvatroCategory)]
        [DefaultValue("")]
        [DisplayName("Identifiant")]
        [Description("Identifiant utilisateur de connexion au serveur ZALVATRO.")]
        public string ZalvatroUserId
        {
            get { return _section.Connection.UserId; }
            set { _section.Connection.UserId = value; }
        }

        /// <summary>
        ///   sauvegarde les paramètres utilisateurs dans le fichier de configuration
        /// </summary>
        public void Save()
        {
            // With no opened configuration, nothing is written and the event is not raised.
            if (_config != null)
            {
                _config.Save();
                // Subscribers run synchronously after the write. DetectionEngine's handler reruns
                // its whole Configure step, including a connection test.
                if (OnConfigurationChanged != null)
                {
                    OnConfigurationChanged();
                }
            }
        }

        /// <summary>
        ///   Représente la méthode permettant de traiter un évènement de modification de la configuration.
        /// </summary>
        public delegate void ConfigurationHandler();

        /// <summary>
        ///   Survient lorsque la configuration utilisateur est modifiée et sauvegardée.
        /// </summary>
        public event ConfigurationHandler OnConfigurationChanged;
    }
}
