/*
 * Holds the text export mapping read from configuration: a field separator plus header and row
 * mapping strings. Each value is stored under a named attribute of the element and read back
 * through the element indexer.
 */
namespace Lorsatro.SELDATRA.Processing.Configuration
{
    using System.Configuration;

    using Lorsatro.SELDATRA.Infrastructure;

    /// <summary>
    /// Mapping de sortie
    /// </summary>
    public class OutputTxtMappingElement : ConfigurationElement
    {
        #region Fields

        /// <summary>
        /// These names must match the ConfigurationProperty attribute names, since the accessors
        /// look values up by them.
        /// </summary>
        private const string RowName = "row";
        private const string FieldSeparatorName = "fieldSeparator";
        private const string HeaderName = "header";

        #endregion

        /// <summary>
        /// Séparateur de champs
        /// </summary>
        [ConfigurationProperty(FieldSeparatorName, DefaultValue = ";")]
        public string FieldSeparator
        {
            // The separator goes through StringHelper.Escape when set and StringHelper.Unescape
            // when read, so the two must stay paired.
            get { return StringHelper.Unescape(GetValue<string>(FieldSeparatorName)); }
            set { SetValue(FieldSeparatorName, StringHelper.Escape(value)); }
        }

        /// <summary>
        /// Mapping de l'entête
        /// </summary>
        [ConfigurationProperty(HeaderName, DefaultValue = "")]
        public string HeaderMapping
        {
            get { return GetValue<string>(HeaderName); }
            set { SetValue(HeaderName, value); }
        }

        /// <summary>
        /// Mapping de la ligne
        /// </summary>
        [ConfigurationProperty(RowName, DefaultValue = "")]
        public string RowMapping
        {
            get { return GetValue<string>(RowName); }
            set { SetValue(RowName, value); }
        }

        /// <summary>
        /// Hard cast of the indexer value, so a stored value of another type throws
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
