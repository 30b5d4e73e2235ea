/*
 * Holds the editor name, software name and license key, copied from the Licensing element of the
 * common application section when an instance is built. Any exception during that read is
 * swallowed, and the properties stay unset.
 */
using System.ComponentModel;
using System.Configuration;
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// La classe de configuration. Utiliser Properties.Settings.Default pour accéder aux valeurs de paramétrage de la classe.
    /// </summary>
    /// <remarks>Passer par les outils graphique pour paramétrer, sinon serialisation xml recalée.</remarks>
    public class CommonAppConfig : ConfigBase
    {
        private const string LicensingCategory = "Licensing";

        public CommonAppConfig()
        {
            // This runs in the constructor, so every instance starts with the values the
            // configuration file holds at that moment.
            ReadValuesFromConfigFile();
        }

        /// <summary>
        /// DefaultValue only informs designers and property grids and does not assign the empty
        /// string, so a failed read leaves these properties null.
        /// </summary>
        [Category(LicensingCategory), DisplayName("Nom de l'éditeur"), Description("Nom de l'éditeur."), DefaultValue("")]
        public string EditorName
        {
            get; set;
        }

        [Category(LicensingCategory), DisplayName("Clé de license"), Description("Clé de license."), DefaultValue("")]
        public string LicenseKey
        {
            get;
            set;
        }

        [Category(LicensingCategory), DisplayName("Nom du logiciel"), Description("Nom du logiciel."), DefaultValue("")]
        public string SoftwareName
        {
            get;
            set;
        }

        private void ReadValuesFromConfigFile()
        {
            try
            {
                var commonSection = CommonAppSection.Licensing;
                EditorName = commonSection.EditorName;
                SoftwareName = commonSection.SoftwareName;
                LicenseKey = commonSection.LicenseKey;
            }
            catch
            {
            }
        }
    }
}
