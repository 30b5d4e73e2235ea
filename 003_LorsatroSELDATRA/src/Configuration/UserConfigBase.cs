/*
 * Opens the user config file at ConfigBase.UserConfigFilePath on first use and keeps it and its
 * Common section in static fields, so every instance of every derived class shares one in-memory
 * configuration. Save writes that shared object. If saving throws ConfigurationErrorsException, it
 * reopens the file, copies the in-memory values onto the fresh copy through CopyConfig and the
 * derived CustomCopyConfig, then saves again.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// Abstraktní objekt zapouzdřující obecné funkce pro zápis do sekce user.config
    /// Je nutné pro každý typ konfigurace (UIConfig, GlobalConfig ap.) dědít a implementovat abstraktní metody a členy
    /// </summary>
    public abstract class UserConfigBase : ConfigBase
    {
        private const string CommonUserSectionName = "Common";
        /// <summary>
        /// Written as the section type when a new Common section is created, so the file records
        /// which type loads it.
        /// </summary>
        private const string CommonUserSectionType = "Lorsatro.SELDATRA.Configuration.CommonUserConfigSection, Lorsatro.SELDATRA.Core, Culture=neutral";

        /// <summary>
        /// Static and set together only by InitUserConfig, so they always belong to the same opened
        /// file.
        /// </summary>
        static CommonUserConfigSection _commonUserSection;
        static System.Configuration.Configuration _userConfig;

        #region Protected Members
        protected CommonUserConfigSection CommonUserSection
        {
            get
            {
                if (_commonUserSection == null)
                    InitUserConfig();

                return _commonUserSection;
            }
        }

        protected System.Configuration.Configuration UserConfig
        {
            get
            {
                if (_userConfig == null)
                    InitUserConfig();
                return _userConfig;
            }
        }
        #endregion

        #region Public Methods

        public void Save()
        {
            // If neither property has been read yet, nothing was loaded, and Save does nothing.
            if (_userConfig != null)
            {
                try
                {
                    _userConfig.Save(ConfigurationSaveMode.Full);
                }
                catch (ConfigurationErrorsException)
                {
                    // Keep the old object because InitUserConfig replaces _userConfig. The second
                    // save is not caught, so a second failure reaches the caller.
                    System.Configuration.Configuration config = _userConfig;
                    InitUserConfig();
                    CopyConfig(config, _userConfig);
                    _userConfig.Save(ConfigurationSaveMode.Full);
                }
            }
        }

        #endregion

        #region Protected and Private Methods

        protected abstract void CustomCopyConfig(System.Configuration.Configuration fromConfig, System.Configuration.Configuration toConfig);

        protected virtual void CopyConfig(System.Configuration.Configuration fromConfig, System.Configuration.Configuration toConfig)
        {
            // Both casts need a Common section in each config. A section that is missing gives
            // null here.
            CommonUserConfigSection fromCommonUserSection = (CommonUserConfigSection)fromConfig.GetSection(CommonUserSectionName);
            CommonUserConfigSection toCommonUserSection = (CommonUserConfigSection)toConfig.GetSection(CommonUserSectionName);

            toCommonUserSection.DefaultStorageFolder = fromCommonUserSection.DefaultStorageFolder;

            FormStateElement toOpenFormsEl;
            foreach (FormStateElement fromOpenFormEl in fromCommonUserSection.Forms)
            {
                // Entries are matched by Id: an existing entry gets its Data overwritten, a
                // missing one is added, and entries found only in the target are kept.
                toOpenFormsEl = toCommonUserSection.Forms[fromOpenFormEl.Id];
                if (toOpenFormsEl != null)
                {
                    toOpenFormsEl.Data = fromOpenFormEl.Data;
                }
                else
                {
                    toCommonUserSection.Forms.Add(fromOpenFormEl);
                }
            }

            // The derived hook runs after the common values are copied.
            CustomCopyConfig(fromConfig, toConfig);
        }

        private void InitUserConfig()
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap()
            {
                ExeConfigFilename = ConfigBase.UserConfigFilePath
            };

            // With a mapped file name and level None, that file is opened as if it were the exe
            // config.
            _userConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            try
            {
                // Any exception here, not only a missing section, leads to a new empty Common
                // section.
                _commonUserSection = GetCustomSection<CommonUserConfigSection>(_userConfig, CommonUserSectionName);
            }
            catch
            {
                _commonUserSection = new CommonUserConfigSection();
                CommonUserSection.SectionInformation.Type = CommonUserSectionType;
                _userConfig.Sections.Add(CommonUserSectionName, CommonUserSection);
                // _userConfig is already set at this point, so Save writes the new section to
                // disk.
                this.Save();
            }
        }
        #endregion
    }
}
