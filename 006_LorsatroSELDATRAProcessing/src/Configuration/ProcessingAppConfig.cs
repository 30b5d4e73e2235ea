using System;
using System.IO;
using System.Configuration;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Configuration;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Processing.Configuration
{
    /// <summary>
    /// Représente la configuration de l'utilisateur pour l'importation d'une liste de prix.
    /// </summary>
    [Guid("c8c93764-4d2c-4bf7-9231-2d0b37fe4d7d")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ProcessingAppConfig : ConfigBase, IProcessingAppConfig
    {
        #region Constants

        private const string DesignationCategory = "Désignation";
        private const string GlobalCategory = "(global)";
        private const string IdCategory = "ID";
        private const string LevelCategory = "Niveau";
        private const string MiscCategory = "(divers)";
        private const string PriceNumberCategory = "N° de prix";
        private const string QuantityCategory = "Quantité";
        private const string TypeCategory = "Type de ligne";
        private const string UICategory = "UI";
        private const string UnitCategory = "Unité d'oeuvre";
        private const string UnitPriceCategory = "Prix unitaire";

        #endregion

        #region Constructors

        /// <summary>
        /// Permet de créer un objet ProcessingAppConfig.
        /// </summary>
        public ProcessingAppConfig()
        {
            // lecture des valeurs de configuration
            ReadValuesFromConfigFile();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Le nom du store à utiliser dans le référentiel.
        /// </summary>
        internal string DefaultStoreName
        {
            // This is a fixed value. It is not read from the settings file, so it is the same
            // whether the section loaded or not.
            get { return "FILE"; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lit les valeurs contenues dans le fichier de configuration.
        /// </summary>
        private void ReadValuesFromConfigFile()
        {
            // détermine où sont enregistrés les fichiers de configuration
            string appSettingsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorsatro\SELDATRA");
            // The settings file is read from the machine-wide common application data folder, so
            // every user on the machine shares one SELDATRA.config. For example, it resolves to
            // <CommonApplicationData>\Lorsatro\SELDATRA\SELDATRA.config.
            string appSettingsPath = Path.Combine(appSettingsDir, "SELDATRA.config");

            // This is assigned only inside the try block. The code after the catch depends on the
            // catch block always returning.
            ProcessingAppConfigSection section;
            // Any exception from opening the file or reading the "Processing" section is caught
            // here. Everything that fails before the section is obtained ends in the default
            // values.
            try
            {
                // ouvre le fichier de config de l'application
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = appSettingsPath;
                // ConfigurationUserLevel.None opens only the mapped file. No per-user or roaming
                // layer is merged on top of it, so user accounts cannot override these settings.
                System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // récupère l'accès à notre section de config
                section = GetCustomSection<ProcessingAppConfigSection>(config, "Processing");
            }
            catch
            {
                // on a raté quelque part, on initialise les valeurs avec les valeurs par défaut
                InitPropertiesFromDefaultValues();
                // The early return is required. On this path the section was never assigned, so
                // the copying below could not run. The defaults set just above must also stay in
                // place.
                return;
            }

            // Import - Formatter
            ChapterImportMode = section.Import.Formatter.ChapterImportMode;
            // Each property is copied from exactly one element of the Import/Formatter group. No
            // assignment reads another property, so the order of these lines does not matter.
            ChapterMandatory = section.Import.Formatter.ChapterMandatory;
            DesignationMaxLength = section.Import.Formatter.DesignationMaxLength;
            IdentAllowAlpha = section.Import.Formatter.IdentAllowAlpha;
            IdentMaxLength = section.Import.Formatter.IdentMaxLength;
            MaxLevel = section.Import.Formatter.MaxLevel;
            MaxLevelAction = section.Import.Formatter.MaxLevelAction;
            CommentImportMode = section.Import.Formatter.CommentImportMode;
            MaxLineCount = section.Import.Formatter.MaxLineCount;
            PriceNumberAllowAlpha = section.Import.Formatter.PriceNumberAllowAlpha;
            PriceNumberForComment = section.Import.Formatter.PriceNumberForComment;
            PriceNumberMandatory = section.Import.Formatter.PriceNumberMandatory;
            PriceNumberMaxLength = section.Import.Formatter.PriceNumberMaxLength;
            PriceNumberRenumberingScope = section.Import.Formatter.PriceNumberRenumberingScope;
            QuantityDecimals = section.Import.Formatter.QuantityDecimals;
            QuantityDefaultValue = section.Import.Formatter.QuantityDefaultValue;
            QuantityMandatory = section.Import.Formatter.QuantityMandatory;
            UnitAllowedChars = section.Import.Formatter.UnitAllowedChars;
            UnitDefaultValue = section.Import.Formatter.UnitDefaultValue;
            UnitMaxLength = section.Import.Formatter.UnitMaxLength;
            UnitPriceAllowNegative = section.Import.Formatter.UnitPriceAllowNegative;
            UnitPriceDecimals = section.Import.Formatter.UnitPriceDecimals;
            UnitReplaceString = section.Import.Formatter.UnitReplaceString;

            // Import - OutputFile
            ImportFileExtension = section.Import.OutputFile.Extension;
            // The import output file settings are the file's extension, its format, and the name
            // of its formatter.
            ImportFileFormat = section.Import.OutputFile.Format;
            ImportFileFormatter = section.Import.OutputFile.Formatter;
            // ImportTxtMapping takes the RowMapping of the output file. The field separator comes
            // from the same TxtMapping element.
            ImportTxtMapping = section.Import.OutputFile.TxtMapping.RowMapping;
            ImportTxtFieldSeparator = section.Import.OutputFile.TxtMapping.FieldSeparator;

            // Export - InputFile
            ExportFileExtension = section.Export.InputFile.Extension;
            ExportFileFormat = section.Export.InputFile.Format;
            ExportTxtRowMapping = section.Export.InputFile.TxtMapping.RowMapping;
            // This is the number of leading rows to skip when a TXT export file is read back.
            ExportTxtSkippedRows = section.Export.InputFile.TxtMapping.SkippedRows;
            ExportTxtFieldSeparator = section.Export.InputFile.TxtMapping.FieldSeparator;

            // Export - Divers
            ExportGenerateData = section.Export.GenerateData;

            // UI - Divers
            UIShowReport = section.UI.ShowReport;
        }

        /// <summary>
        /// Writes the values into the Processing section of the machine's SELDATRA.config (the
        /// section is added when the file has none).
        /// </summary>
        public void Save()
        {
            var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorsatro\SELDATRA", "SELDATRA.config") };
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            ProcessingAppConfigSection section;
            try
            {
                section = GetCustomSection<ProcessingAppConfigSection>(config, "Processing");
            }
            catch
            {
                section = new ProcessingAppConfigSection();
                config.Sections.Add("Processing", section);
            }

            FormatterElement formatter = section.Import.Formatter;
            formatter.ChapterImportMode = ChapterImportMode;
            formatter.ChapterMandatory = ChapterMandatory;
            formatter.DesignationMaxLength = DesignationMaxLength;
            formatter.IdentAllowAlpha = IdentAllowAlpha;
            formatter.IdentMaxLength = IdentMaxLength;
            formatter.MaxLevel = MaxLevel;
            formatter.MaxLevelAction = MaxLevelAction;
            formatter.CommentImportMode = CommentImportMode;
            formatter.MaxLineCount = MaxLineCount;
            formatter.PriceNumberAllowAlpha = PriceNumberAllowAlpha;
            formatter.PriceNumberForComment = PriceNumberForComment;
            formatter.PriceNumberMandatory = PriceNumberMandatory;
            formatter.PriceNumberMaxLength = PriceNumberMaxLength;
            formatter.PriceNumberRenumberingScope = PriceNumberRenumberingScope;
            formatter.QuantityDecimals = QuantityDecimals;
            formatter.QuantityDefaultValue = QuantityDefaultValue;
            formatter.QuantityMandatory = QuantityMandatory;
            formatter.UnitAllowedChars = UnitAllowedChars;
            formatter.UnitDefaultValue = UnitDefaultValue;
            formatter.UnitMaxLength = UnitMaxLength;
            formatter.UnitPriceAllowNegative = UnitPriceAllowNegative;
            formatter.UnitPriceDecimals = UnitPriceDecimals;
            formatter.UnitReplaceString = UnitReplaceString;

            OutputFileElement output = section.Import.OutputFile;
            output.Extension = ImportFileExtension;
            output.Format = ImportFileFormat;
            output.Formatter = ImportFileFormatter;
            output.TxtMapping.RowMapping = ImportTxtMapping;
            output.TxtMapping.FieldSeparator = ImportTxtFieldSeparator;

            InputFileElement input = section.Export.InputFile;
            input.Extension = ExportFileExtension;
            input.Format = ExportFileFormat;
            input.TxtMapping.RowMapping = ExportTxtRowMapping;
            input.TxtMapping.SkippedRows = ExportTxtSkippedRows;
            input.TxtMapping.FieldSeparator = ExportTxtFieldSeparator;
            section.Export.GenerateData = ExportGenerateData;
            section.UI.ShowReport = UIShowReport;

            config.Save(ConfigurationSaveMode.Modified);
        }

        #endregion

        #region IProcessingAppConfig Members

        // Global

        /// <summary>
        /// Indique s'il faut générer un fichier d'export ou non.
        /// </summary>
        public bool ExportGenerateData { get; set; }

        // Import.Formatter

        /// <summary>
        /// Le mode d'import des chapitres
        /// </summary>
        [DisplayName("Importation de chapitres")]
        [DefaultValue(default(ImportMode))]
        [DescriptionAttribute("Spécifie le traitement à appliquer aux lignes de type [Chapitre]:\r\n- Allow = autoriser\r\n- Exclude = exclure\r\n- Change = transformer en commentaire).")]
        [CategoryAttribute("Type de ligne")]
        public ImportMode ChapterImportMode { get; set; }

        /// <summary>
        /// Indique si au moins le chapitre est obligatoire ou non.
        /// </summary>
        [DefaultValue(default(bool))]
        [CategoryAttribute("(global)")]
        [DescriptionAttribute("Indique si au moins un chapitre est obligatoire dans le devis.")]
        [DisplayName("Chapitre obligatoire")]
        public bool ChapterMandatory { get; set; }

        /// <summary>
        /// Le mode d'import des commentaires
        /// </summary>
        [DisplayName("Importation de commentaires")]
        [DefaultValue(default(ImportMode))]
        [DescriptionAttribute("Spécifie le traitement à appliquer aux lignes de type [Commentaire]:\r\n- Allow = autoriser\r\n- Exclude = exclure\r\n- Change = transformer en ligne de prix)")]
        [CategoryAttribute("Type de ligne")]
        public ImportMode CommentImportMode { get; set; }

        /// <summary>
        /// La longueur maximum de la désignation.
        /// </summary>
        [DisplayName("Longueur maximum")]
        [CategoryAttribute("Désignation")]
        [DescriptionAttribute("Longueur maximum de la désignation.")]
        [DefaultValue(default(int))]
        public int DesignationMaxLength { get; set; }

        /// <summary>
        /// Indique si l'identifiant contient des caractères alphanumériques.
        /// </summary>
        [DescriptionAttribute("Indique si l'identifiant accepte les caractères alphanumériques.")]
        [DisplayName("Alphanumérique autorisé")]
        [DefaultValue(true)]
        [CategoryAttribute("ID")]
        public bool IdentAllowAlpha { get; set; }

        /// <summary>
        /// La longueur maximum de l'identifiant.
        /// </summary>
        [DescriptionAttribute("Longueur maximum de l'identifiant.")]
        [CategoryAttribute("ID")]
        [DefaultValue(default(int))]
        [DisplayName("Longueur maximum")]
        public int IdentMaxLength { get; set; }

        /// <summary>
        /// L'extension du fichier d'import.
        /// </summary>
        [DisplayName("Extension du fichier d'import")]
        [CategoryAttribute("(divers)")]
        [DefaultValue(".xml")]
        [DescriptionAttribute("Extension du fichier d'import.")]
        public string ImportFileExtension { get; set; }

        /// <summary>
        /// Le format du fichier d'import.
        /// </summary>
        [DisplayName("Format du fichier d'import")]
        [CategoryAttribute("(divers)")]
        [DefaultValue(FileFormat.Xml)]
        [DescriptionAttribute("Format du fichier d'import.")]
        public FileFormat ImportFileFormat { get; set; }

        /// <summary>
        /// Le formatter associé au format du fichier d'import.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Formatter associé du fichier d'export")]
        [DescriptionAttribute("Formatter associé du fichier d'export.")]
        [CategoryAttribute("(divers)")]
        public string ImportFileFormatter { get; set; }

        /// <summary>
        /// Le séparateur de champs du fichier d'import au format TXT.
        /// </summary>
        [DescriptionAttribute(".")]
        [DisplayName("Séparateur de champs (import TXT)")]
        [CategoryAttribute("(divers)")]
        [DefaultValue(";")]
        public string ImportTxtFieldSeparator { get; set; }

        /// <summary>
        /// Le TxtMapping du fichier d'import au format TXT.
        /// </summary>
        [DefaultValue("Id;Type;Level;PriceNumber;Designation;Quantity;UnitPrice")]
        [DisplayName("Mapping (import TXT)")]
        [CategoryAttribute("(divers)")]
        [DescriptionAttribute("TxtMapping des champs du fichier d'import au format TXT.")]
        public string ImportTxtMapping { get; set; }

        /// <summary>
        /// Le niveau maximum.
        /// </summary>
        [DisplayName("Niveau maximum")]
        [DefaultValue(default(int))]
        [DescriptionAttribute("Niveau maximum.")]
        [CategoryAttribute("Niveau")]
        public int MaxLevel { get; set; }

        /// <summary>
        /// Le comportement à avoir lorsque le niveau maximum est atteint.
        /// </summary>
        [CategoryAttribute("Niveau")]
        [DescriptionAttribute("Spécifie comment remonter une arborescence:\r\n- Top = remonter les parents\r\n- Bottom = remonter les feuilles.")]
        [DisplayName("Action niveau max")]
        [DefaultValue(MaxLevelAction.Bottom)]
        public MaxLevelAction MaxLevelAction { get; set; }

        /// <summary>
        /// Le nombre maximum de lignes du devis.
        /// </summary>
        [DescriptionAttribute("Nombre maximum de lignes du devis.")]
        [DefaultValue(default(int))]
        [DisplayName("Nombre maximum de lignes")]
        [CategoryAttribute("(global)")]
        public int MaxLineCount { get; set; }

        /// <summary>
        /// Indique si le n° de prix contient des caractères alphanumériques.
        /// </summary>
        [DefaultValue(true)]
        [DescriptionAttribute("Indique si le n° de prix accepte les caractères alphanumériques.")]
        [DisplayName("Alphanumérique autorisé")]
        [CategoryAttribute("N° de prix")]
        public bool PriceNumberAllowAlpha { get; set; }

        /// <summary>
        /// Le n°de prix assigné aux lignes de commentaire.
        /// </summary>
        [CategoryAttribute("N° de prix")]
        [DescriptionAttribute("Spécifie un n° de prix figé pour les lignes de commentaire.")]
        [DisplayName("Valeur figée pour les commentaires")]
        [DefaultValue(default(string))]
        public string PriceNumberForComment { get; set; }

        /// <summary>
        /// Indique si le n° de prix est obligatoire ou non.
        /// </summary>
        [DisplayName("Obligatoire")]
        [CategoryAttribute("N° de prix")]
        [DefaultValue(default(bool))]
        [DescriptionAttribute("Indique si le n° de prix est obligatoire.")]
        public bool PriceNumberMandatory { get; set; }

        /// <summary>
        /// Longueur maximum du n° de prix.
        /// </summary>
        [CategoryAttribute("N° de prix")]
        [DefaultValue(default(int))]
        [DisplayName("Longueur maximum")]
        [DescriptionAttribute("Taille maximum du n° de prix.")]
        public int PriceNumberMaxLength { get; set; }

        /// <summary>
        /// La portée de la renumérotation des n° de prix.
        /// </summary>
        [DisplayName("Portée de la renumérotation")]
        [DescriptionAttribute("Portée de la renumérotation du n° de prix:\r\n- Global = renumérote toutes les lignes du devis\r\n- WithinChapter = renumérote uniquement les lignes contenues dans le chapitre parent.")]
        [CategoryAttribute("N° de prix")]
        [DefaultValue(default(PriceNumberRenumberingScope))]
        public PriceNumberRenumberingScope PriceNumberRenumberingScope { get; set; }

        /// <summary>
        /// Le séparateur de champs du fichier d'export au format TXT.
        /// </summary>
        [DefaultValue(";")]
        [DescriptionAttribute(".")]
        [CategoryAttribute("(divers)")]
        [DisplayName("Séparateur de champs (export TXT)")]
        public string ExportTxtFieldSeparator { get; set; }

        /// <summary>
        /// Le TxtMapping du fichier d'export au format TXT.
        /// </summary>
        [DisplayName("Mapping ligne (export TXT)")]
        [DefaultValue("Id;Quantity;UnitPrice")]
        [CategoryAttribute("(divers)")]
        [DescriptionAttribute("TxtMapping des champs du fichier d'export au format TXT.")]
        public string ExportTxtRowMapping { get; set; }


        /// <summary>
        /// Nombre de décimales de la quantité.
        /// </summary>
        [DisplayName("Nombre de décimales")]
        [CategoryAttribute("Quantité")]
        [DefaultValue(default(int))]
        [DescriptionAttribute("Nombre de décimales de la quantité.")]
        public int QuantityDecimals { get; set; }

        /// <summary>
        /// Valeur par défaut de la quantité lorsqu'elle est à null.
        /// </summary>
        [DefaultValue(0.0)]
        [DisplayName("Valeur par défaut")]
        [CategoryAttribute("Quantité")]
        [DescriptionAttribute("Spécifie la quantité par défaut, si elle n'a pas de valeur.")]
        public double QuantityDefaultValue { get; set; }

        /// <summary>
        /// Indique si la quantité est obligatoire
        /// </summary>
        [DefaultValue(true)]
        [DisplayName("Obligatoire")]
        [DescriptionAttribute("Indique si la quantité est obligatoire.")]
        [CategoryAttribute("Quantité")]
        public bool QuantityMandatory { get; set; }

        /// <summary>
        /// Le nombre de décimales du prix unitaire.
        /// </summary>
        [DescriptionAttribute("Nombre de décimales du prix unitaire.")]
        [DisplayName("Nombre de décimales")]
        [CategoryAttribute("Prix unitaire")]
        [DefaultValue(default(int))]
        public int UnitPriceDecimals { get; set; }

        /// <summary>
        /// Autorise les prix unitaires négatifs.
        /// </summary>
        [DefaultValue(true)]
        [DisplayName("Valeurs négatives autorisées")]
        [DescriptionAttribute("Indique si le prix unitaire peut être négatif.")]
        [CategoryAttribute("Prix unitaire")]
        public bool UnitPriceAllowNegative { get; set; }

        /// <summary>
        /// L'extension du fichier d'export.
        /// </summary>
        [DescriptionAttribute("Extension du fichier d'export.")]
        [DefaultValue(".txt")]
        [DisplayName("Extension du fichier d'export")]
        [CategoryAttribute("(divers)")]
        public string ExportFileExtension { get; set; }

        /// <summary>
        /// Le format du fichier d'export.
        /// </summary>
        [CategoryAttribute("(divers)")]
        [DescriptionAttribute("Format du fichier d'export.")]
        [DisplayName("Format du fichier d'export")]
        [DefaultValue(default(FileFormat))]
        public FileFormat ExportFileFormat { get; set; }

        /// <summary>
        /// Le nombre de lignes ne devant pas être traitées dans un fichier d'export au format TXT.
        /// </summary>
        [DisplayName("Lignes non lues (export TXT)")]
        [CategoryAttribute("(divers)")]
        [DefaultValue(default(int))]
        [DescriptionAttribute("Nbre de lignes à ne pas traiter en début de fichier d'export au format TXT.")]
        public int ExportTxtSkippedRows { get; set; }

        /// <summary>
        /// Indique s'il faut afficher le compte-rendu lors de l'import inéractif.
        /// </summary>
        [CategoryAttribute("UI")]
        [DisplayName("Affichage du compte-rendu")]
        [DefaultValue(true)]
        [DescriptionAttribute("Indique s'il faut afficher le compte-rendu lors du processus d'import interactif.")]
        public bool UIShowReport { get; set; }

        /// <summary>
        /// Indique les caractères autorisés dans les unités d'oeuvre.
        /// </summary>
        [DefaultValue(default(string))]
        [DisplayName("Caractères autorisés")]
        [DescriptionAttribute("Spécifie la liste des caractères autorisés dans l'unité d'oeuvre.")]
        [CategoryAttribute("Unité d'oeuvre")]
        public string UnitAllowedChars { get; set; }

        /// <summary>
        /// L'unité d'oeuvre par défaut.
        /// </summary>
        [DefaultValue("U")]
        [DisplayName("Valeur par défaut")]
        [CategoryAttribute("Unité d'oeuvre")]
        [DescriptionAttribute("Spécifie l'unité par défaut lors de la création d'une ligne de prix.")]
        public string UnitDefaultValue { get; set; }

        /// <summary>
        /// La longueur maximum de l'unité d'oeuvre.
        /// </summary>
        [DefaultValue(default(int))]
        [DisplayName("Longueur maximum")]
        [CategoryAttribute("Unité d'oeuvre")]
        [DescriptionAttribute("Longueur maximum de l'unité d'oeuvre.")]
        public int UnitMaxLength { get; set; }

        /// <summary>
        /// Le caractère de remplacement des caractères interdits dans les unités d'oeuvre.
        /// </summary>
        [CategoryAttribute("Unité d'oeuvre")]
        [DescriptionAttribute("Spécifie le caractère de remplacement des caractères interdits dans l'unité d'oeuvre.")]
        [DisplayName("Caractère de remplacement")]
        [DefaultValue(default(string))]
        public string UnitReplaceString { get; set; }

        [DefaultValue(AllowLinksMode.None)]
        public AllowLinksMode UnitPriceAllowLinks { get; set; }

        #endregion
    }
}
