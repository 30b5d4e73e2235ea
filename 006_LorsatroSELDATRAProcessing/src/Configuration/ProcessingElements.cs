/*
 * Maps the Processing section's nested XML onto typed configuration elements, one class per tag.
 * Each attribute is a ConfigurationProperty with its default, read and written through the
 * GetValue and SetValue helpers of ConfigurationElementBase. Child tags are exposed as element
 * properties read through the indexer. Import describes the file produced (format, extension,
 * formatter name, text mapping), and Export describes the file read back (format, extension, text
 * mapping) plus the generateData flag.
 */
namespace Lorsatro.SELDATRA.Processing.Configuration
{
    using System.Configuration;

    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Configuration;
    using Lorsatro.SELDATRA.Infrastructure;

    // The elements of the Processing section of SELDATRA.config (ProcessingAppConfigSection):
    //   <Import><Formatter …/><OutputFile extension format formatter><TxtMapping row fieldSeparator/></OutputFile></Import>
    //   <Export generateData><InputFile extension format><TxtMapping row skippedRows fieldSeparator/></InputFile></Export>
    //   <UI showReport/>
    // Defaults are those of ProcessingAppConfig.

    public class ImportElement : ConfigurationElementBase
    {
        /// <summary>
        /// Child element properties have no setter; System.Configuration returns an element for
        /// them even when the tag is absent, with its attributes at their defaults.
        /// </summary>
        [ConfigurationProperty("Formatter")]
        public FormatterElement Formatter
        {
            get { return (FormatterElement)this["Formatter"]; }
        }

        [ConfigurationProperty("OutputFile")]
        public OutputFileElement OutputFile
        {
            get { return (OutputFileElement)this["OutputFile"]; }
        }
    }

    public class OutputFileElement : ConfigurationElementBase
    {
        /// <summary>
        /// The defaults pair the .xml extension with the Xml format, but changing one attribute
        /// does not change the other.
        /// </summary>
        [ConfigurationProperty("extension", DefaultValue = ".xml")]
        public string Extension
        {
            get { return GetValue<string>("extension"); }
            set { SetValue("extension", value); }
        }

        [ConfigurationProperty("format", DefaultValue = FileFormat.Xml)]
        public FileFormat Format
        {
            get { return GetValue<FileFormat>("format"); }
            set { SetValue("format", value); }
        }

        /// <summary>
        /// This is a string attribute holding a formatter name, separate from the Formatter child
        /// element of Import.
        /// </summary>
        [ConfigurationProperty("formatter", DefaultValue = "")]
        public string Formatter
        {
            get { return GetValue<string>("formatter"); }
            set { SetValue("formatter", value); }
        }

        [ConfigurationProperty("TxtMapping")]
        public OutputTxtMappingElement TxtMapping
        {
            get { return (OutputTxtMappingElement)this["TxtMapping"]; }
        }
    }

    public class ExportElement : ConfigurationElementBase
    {
        /// <summary>
        /// This stays off unless the attribute is set to true.
        /// </summary>
        [ConfigurationProperty("generateData", DefaultValue = false)]
        public bool GenerateData
        {
            get { return GetValue<bool>("generateData"); }
            set { SetValue("generateData", value); }
        }

        [ConfigurationProperty("InputFile")]
        public InputFileElement InputFile
        {
            get { return (InputFileElement)this["InputFile"]; }
        }
    }

    public class InputFileElement : ConfigurationElementBase
    {
        /// <summary>
        /// The input defaults pair .txt with the Txt format, mirroring the output's .xml and Xml.
        /// </summary>
        [ConfigurationProperty("extension", DefaultValue = ".txt")]
        public string Extension
        {
            get { return GetValue<string>("extension"); }
            set { SetValue("extension", value); }
        }

        [ConfigurationProperty("format", DefaultValue = FileFormat.Txt)]
        public FileFormat Format
        {
            get { return GetValue<FileFormat>("format"); }
            set { SetValue("format", value); }
        }

        [ConfigurationProperty("TxtMapping")]
        public InputTxtMappingElement TxtMapping
        {
            get { return (InputTxtMappingElement)this["TxtMapping"]; }
        }
    }

    public class InputTxtMappingElement : ConfigurationElementBase
    {
        /// <summary>
        /// The default lists three field names joined by semicolons, the same character as the
        /// default fieldSeparator.
        /// </summary>
        [ConfigurationProperty("row", DefaultValue = "Id;Quantity;UnitPrice")]
        public string RowMapping
        {
            get { return GetValue<string>("row"); }
            set { SetValue("row", value); }
        }

        /// <summary>
        /// This defaults to 0 when the attribute is absent.
        /// </summary>
        [ConfigurationProperty("skippedRows", DefaultValue = 0)]
        public int SkippedRows
        {
            get { return GetValue<int>("skippedRows"); }
            set { SetValue("skippedRows", value); }
        }

        /// <summary>
        /// The attribute holds the escaped form of the separator: the getter unescapes it and the
        /// setter escapes it, both through StringHelper.
        /// </summary>
        [ConfigurationProperty("fieldSeparator", DefaultValue = ";")]
        public string FieldSeparator
        {
            get { return StringHelper.Unescape(GetValue<string>("fieldSeparator")); }
            set { SetValue("fieldSeparator", StringHelper.Escape(value)); }
        }
    }

    public class UIElement : ConfigurationElementBase
    {
        /// <summary>
        /// The report is shown unless the attribute is set to false.
        /// </summary>
        [ConfigurationProperty("showReport", DefaultValue = true)]
        public bool ShowReport
        {
            get { return GetValue<bool>("showReport"); }
            set { SetValue("showReport", value); }
        }
    }
}
