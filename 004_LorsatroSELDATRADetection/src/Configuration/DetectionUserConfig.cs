namespace Lorsatro.SELDATRA.Detection.Configuration
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Runtime.InteropServices;
    using API.Detection;
    using Infrastructure;

    /// <summary>
    /// Hold all configuration parameters available for users.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("71cf0278-c073-43b0-8e20-a5978100d8ec")]
    public class DetectionUserConfig : Lorsatro.SELDATRA.Configuration.UserConfigBase, IDetectionUserConfig,
        Lorsatro.SELDATRA.Configuration.IDetectionHiddenConfig
    {
        private const string ProxyCategory = "Proxy";
        private const string SectionName = "Detection"; 
        /// <summary>
        /// This type name is written into the config so the section can be read back. It must
        /// follow the class if the class moves namespace or assembly.
        /// </summary>
        private const string SectionType = "Lorsatro.SELDATRA.Detection.Configuration.DetectionUserConfigSection, Lorsatro.SELDATRA.Detection, Culture=neutral";
        private const string ZalvatroCategory = "Connexion ZALVATRO";
        private const string UICategory = "Interface Utilisateur";

        private DetectionProxyConfiguration _proxySettings;
        private DetectionUserConfigSection _section;

        #region Constructor and init

        internal DetectionUserConfig()
        {
            ReadValuesFromConfigFile();
        }

        /// <summary>
        /// Both configurations must already declare the Detection section. Only its five elements
        /// are copied; the common app and user sections are not.
        /// </summary>
        protected override void CustomCopyConfig(System.Configuration.Configuration fromConfig, System.Configuration.Configuration toConfig)
        {
            var fromSection = (DetectionUserConfigSection)fromConfig.GetSection(SectionName);
            var toSection = (DetectionUserConfigSection)toConfig.GetSection(SectionName);

            toSection.Account = fromSection.Account;
            toSection.Alert = fromSection.Alert;
            toSection.Connection = fromSection.Connection;
            toSection.Proxy = fromSection.Proxy;
            toSection.UI = fromSection.UI;
        }

        /// <summary>
        /// Any failure while reading, including a missing section, replaces the section with
        /// defaults and saves it.
        /// </summary>
        private void ReadValuesFromConfigFile()
        {
            try
            {
                _section = GetCustomSection<DetectionUserConfigSection>(UserConfig, SectionName);                

                // Note: Test et mise à niveau des configurations existantes afin de garantir
                // l'intégration de changements importants ...

                // Mise à niveau des configurations de version 3.2.0.0 vers version 3.3.0.0
                if (_section.Proxy.NeedUpdgrade)
                    Save();
            }
            catch
            {
                // recréé la section si elle n'existe pas ...
                _section = new DetectionUserConfigSection();
                // The type is set before the section is added, so the saved file records which
                // class reads it.
                _section.SectionInformation.Type = SectionType;
                UserConfig.Sections.Add(SectionName, _section);

                // Initialiser les éléments de la classe de base
                InitPropertiesFromDefaultValues();
                // Saving right away means the next start finds the section and takes the normal
                // path.
                Save();
            }

            // Built after _section is assigned on both paths. It works on that same section
            // instance.
            _proxySettings = new DetectionProxyConfiguration(this, _section);
        }

        #endregion

        #region IDetectionUserConfig members

        /// <summary>
        ///   Survient lorsque la configuration utilisateur est sauvegardée.
        /// </summary>
        internal event EventHandler Saved;

        /// <summary>
        /// Gets or sets a value indicating whether the authorization for user to change the default storage at preferences level allowd.
        /// </summary>
        public bool AllowUserToChangeDefaultStorage 
        {
            // Stored in CommonAppSection, not in the Detection section.
            get { return CommonAppSection.AllowUserToChangeDefaultStorage; }
            set { CommonAppSection.AllowUserToChangeDefaultStorage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wether or not the license is valide
        /// </summary>
        public bool IsLicenceValid
        {
            get
            {
                // Stored as text. Anything bool.TryParse rejects, such as an empty or null value,
                // reads as false.
                string value = _section.Account.IsLicenceValid;

                bool parsedValue;
                if (!bool.TryParse(value, out parsedValue))
                {
                    parsedValue = false;
                }

                return parsedValue;
            }
            set { _section.Account.IsLicenceValid = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets a value indicating wether or not a trial account is already activated.
        /// </summary>
        public bool TrialAccountAlreadyActivated
        {
            get
            {
                // An unparseable value reads as true, the opposite default of IsLicenceValid, so a
                // missing value counts as already activated.
                string value = _section.Account.TrialAccountAlreadyActivated;

                bool parsedValue;
                if (!bool.TryParse(value, out parsedValue))
                {
                    parsedValue = true;
                }

                return parsedValue;
            }
            set { _section.Account.TrialAccountAlreadyActivated = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the key of the account used to access ZALVATRO services.
        /// </summary>
        [Category(ZalvatroCategory)]
        [DisplayName("Clé de compte")]
        [Description("Clé du compte utilisé pour accéder aux services ZALVATRO")]
        public string AccountKey
        {
            get { return _section.Account.Key; }
            set { _section.Account.Key = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating frequency alert.
        /// </summary>
        public AlertFrequency AlertFrequency
        {
            get
            {
                // Only 30, 60, 120, 240 and 1440 are mapped. Any other stored number reads back as Hour.
                switch (_section.Alert.Frequency)
                {
                    case 30:
                        return AlertFrequency.Min30;
                    case 60:
                        return AlertFrequency.Min60;
                    case 120:
                        return AlertFrequency.Min120;
                    case 240:
                        return AlertFrequency.Min240;
                    case 1440:
                        return AlertFrequency.Min1440;
                    default:
                        return AlertFrequency.Min60;
                }
            }
            set
            {
                // The enum's integer value is stored as is, and the getter then maps it through
                // the values above.
                _section.Alert.Frequency = (int) value;
            }
        }

        /// <summary>
        /// Gets or sets the deault storage folder used throughout the application.
        /// </summary>
        public string DefaultStorageFolder 
        {
            // Stored in CommonUserSection, so CustomCopyConfig does not copy it.
            get { return CommonUserSection.DefaultStorageFolder; } 
            set { CommonUserSection.DefaultStorageFolder = value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether notifications are displayed on the user's desktop.
        /// </summary>
        [DisplayName("Afficher les notifications")]
        [Category(UICategory)]
        [Description("Indique si les notifications doivent être affichées sur le bureau.")]
        public bool DisplayAlerts
        {
            get { return _section.UI.DisplayAlerts; }
            set { _section.UI.DisplayAlerts = value; }
        }

        /// <summary>
        /// Gets the proxy settings.
        /// </summary>
        [DisplayName("Proxy")]
        [Category(ProxyCategory)]
        [Description("Paramètres du proxy.")]
        public IProxySettings ProxySettings
        {
            get { return _proxySettings; }
        }

        /// <summary>
        /// Gets or sets account information used to connect to ZALVATRO services.
        /// </summary>
        [Category(ZalvatroCategory)]
        [DefaultValue("")]
        [Description("Compte de connexion au serveur ZALVATRO.")]
        [DisplayName("Compte")]
        public string ZalvatroAccount
        {
            get { return _section.Connection.Account; }
            set { _section.Connection.Account = value; }
        }

        /// <summary>
        /// Gets or sets password information used to connect to ZALVATRO services.
        /// </summary>
        [Category(ZalvatroCategory)]
        [DefaultValue("")]
        [DisplayName("Mot de passe")]
        [Description("Mot de passe de connexion au serveur ZALVATRO.")]
        public string ZalvatroPassword
        {
            get { return _section.Connection.Password; }
            set { _section.Connection.Password = value; }
        }

        /// <summary>
        /// Gets or sets user id information used to connect to ZALVATRO services.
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

        #endregion

        #region IDetectionUserConfig Members

        public delegate void ConfigurationHandler();

        /// <summary>
        /// Save any changes.
        /// </summary>
        void IDetectionUserConfig.Save()
        {
            // Both explicit Save members persist the entire user configuration.
            base.Save();
            Saved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Save the hidden config settings.
        /// </summary>
        void Lorsatro.SELDATRA.Configuration.IDetectionHiddenConfig.Save()
        {
            base.Save();
        }

        #endregion
    }
}
