/*
 * Exposes the application's configuration section with three child elements, Import, Export and
 * UI, each read and written through the section indexer under its property name.
 */
namespace Lorsatro.SELDATRA.Processing.Configuration
{
    using System.Configuration;

    using Lorsatro.SELDATRA.Infrastructure;

    /// <summary>
    /// Section spécifique à l'application item sélection
    /// </summary>
    public class ProcessingAppConfigSection : ConfigurationSection
    {
        #region Fields

        /// <summary>
        /// These values repeat the literals in the ConfigurationProperty attributes below, and they
        /// must stay equal for the indexer lookups to reach the declared properties.
        /// </summary>
        private const string ExportElement = "Export";
        private const string ImportElement = "Import";
        private const string UIElement = "UI";

        #endregion

        [ConfigurationProperty("Import")]
        public ImportElement Import
        {
            get { return GetValue<ImportElement>(ImportElement); }
            set { SetValue(ImportElement, value); }
        }

        [ConfigurationProperty("Export")]
        public ExportElement Export
        {
            get { return GetValue<ExportElement>(ExportElement); }
            set { SetValue(ExportElement, value); }
        }

        /// <summary>
        /// Modes d'affichage de l'IHM
        /// </summary>
        [ConfigurationProperty("UI")]
        public UIElement UI
        {
            get { return GetValue<UIElement>(UIElement); }
            set { SetValue(UIElement, value); }
        }

        /// <summary>
        /// Casts the stored child element to the property's element type, so a mismatch throws
        /// InvalidCastException.
        /// </summary>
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
