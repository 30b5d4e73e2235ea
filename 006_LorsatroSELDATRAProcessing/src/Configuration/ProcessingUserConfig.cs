/*
 * Exposes the user's processing settings to COM callers. The default storage folder is read from
 * and written to the common user section of the base class, while two boolean flags live in a
 * custom Processing section of the same user configuration. The constructor loads that section. If
 * loading throws, it creates the section, registers it under its type name and saves the file, so
 * the flags can be read right after construction. CustomCopyConfig, an override of the base class,
 * copies both flags from one configuration to another.
 */
namespace Lorsatro.SELDATRA.Processing.Configuration
{
    using System.Configuration;
    using System.Runtime.InteropServices;

    using API.Processing;
    using Lorsatro.SELDATRA.Configuration;

    /// <summary>
    /// The user's processing settings: the storage folder (common section of the user file) and
    /// the Processing section of the user file.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ProcessingUserConfig : UserConfigBase, IProcessingUserConfig
    {
        /// <summary>
        /// Name under which the section is stored; GetCustomSection, Sections.Add and GetSection
        /// all use it, so renaming it stops existing saved flags from being found.
        /// </summary>
        private const string SectionName = "Processing";
        /// <summary>
        /// Assembly-qualified type name written into the section declaration so the configuration
        /// system can recreate ProcessingUserConfigSection when the file is read again; it must
        /// follow the class's namespace and assembly.
        /// </summary>
        private const string SectionType = "Lorsatro.SELDATRA.Processing.Configuration.ProcessingUserConfigSection, Lorsatro.SELDATRA.Processing, Culture=neutral";

        /// <summary>
        /// Set once by the constructor, either to the loaded section or to a new one added to
        /// UserConfig; both flag properties read and write this instance.
        /// </summary>
        private ProcessingUserConfigSection _section;

        internal ProcessingUserConfig()
        {
            // Any exception while loading, whatever its cause, is treated as a missing section and
            // leads to a new one being created.
            try
            {
                _section = GetCustomSection<ProcessingUserConfigSection>(UserConfig, SectionName);
            }
            catch
            {
                // A new section holds the DefaultValue of each property, so both flags start
                // false.
                _section = new ProcessingUserConfigSection();
                // The type name is set before the section is added so that the saved declaration
                // names the right class.
                _section.SectionInformation.Type = SectionType;
                UserConfig.Sections.Add(SectionName, _section);
                Save();
            }
        }

        /// <summary>
        /// Not part of the Processing section: it maps onto the common user section held by the
        /// base class.
        /// </summary>
        public string DefaultStorageFolder
        {
            get { return CommonUserSection.DefaultStorageFolder; }
            set { CommonUserSection.DefaultStorageFolder = value; }
        }

        public bool DoMergePriceNumberOnChange
        {
            get { return _section.DoMergePriceNumberOnChange; }
            set { _section.DoMergePriceNumberOnChange = value; }
        }

        public bool DoActivateLinkedWorkitemsByDefault
        {
            get { return _section.DoActivateLinkedWorkitemsByDefault; }
            set { _section.DoActivateLinkedWorkitemsByDefault = value; }
        }

        /// <summary>
        /// Both configurations must already hold a Processing section of this type; GetSection
        /// gives null for a missing one, and reading its flags would then throw.
        /// </summary>
        protected override void CustomCopyConfig(System.Configuration.Configuration fromConfig, System.Configuration.Configuration toConfig)
        {
            var fromSection = (ProcessingUserConfigSection)fromConfig.GetSection(SectionName);
            var toSection = (ProcessingUserConfigSection)toConfig.GetSection(SectionName);
            // Each flag is copied by hand, so a property added to the section must be copied here
            // as well.
            toSection.DoMergePriceNumberOnChange = fromSection.DoMergePriceNumberOnChange;
            toSection.DoActivateLinkedWorkitemsByDefault = fromSection.DoActivateLinkedWorkitemsByDefault;
        }
    }

    public class ProcessingUserConfigSection : ConfigurationSectionBase
    {
        /// <summary>
        /// The attribute name here and the key passed to GetValue and SetValue must be the same
        /// string; DefaultValue false applies when the attribute is absent.
        /// </summary>
        [ConfigurationProperty("mergePriceNumberOnChange", DefaultValue = false)]
        public bool DoMergePriceNumberOnChange
        {
            get { return GetValue<bool>("mergePriceNumberOnChange"); }
            set { SetValue("mergePriceNumberOnChange", value); }
        }

        [ConfigurationProperty("activateLinkedWorkitemsByDefault", DefaultValue = false)]
        public bool DoActivateLinkedWorkitemsByDefault
        {
            get { return GetValue<bool>("activateLinkedWorkitemsByDefault"); }
            set { SetValue("activateLinkedWorkitemsByDefault", value); }
        }
    }
}
