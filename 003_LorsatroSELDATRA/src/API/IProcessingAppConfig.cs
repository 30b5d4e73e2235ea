/*
 * Gathers the application-wide rules for processing. These cover line, level and field-length
 * limits, import modes for chapters and comments, and price-number and unit rules. They also set
 * decimals for quantity and unit price, text import and export formats, and a report display flag.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("2bdb3ee3-0401-4300-b7d2-169fd9e819c9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProcessingAppConfig
    {
        /// <summary>
        /// Dispatch IDs 1 to 23 group the checks on chapters, identifiers, designations, levels,
        /// price numbers, units, quantities and unit prices.
        /// </summary>
        [DispId(1)]
        int MaxLineCount { get; }

        [DispId(2)]
        ImportMode ChapterImportMode { get; }

        [DispId(3)]
        ImportMode CommentImportMode { get; }

        [DispId(4)]
        bool ChapterMandatory { get; }

        [DispId(5)]
        bool IdentAllowAlpha { get; }

        [DispId(6)]
        int IdentMaxLength { get; }

        [DispId(7)]
        int DesignationMaxLength { get; }

        [DispId(8)]
        int MaxLevel { get; }

        [DispId(9)]
        MaxLevelAction MaxLevelAction { get; }

        [DispId(10)]
        bool PriceNumberAllowAlpha { get; }

        [DispId(11)]
        bool PriceNumberMandatory { get; }

        [DispId(12)]
        int PriceNumberMaxLength { get; }

        [DispId(13)]
        string PriceNumberForComment { get; }

        [DispId(14)]
        PriceNumberRenumberingScope PriceNumberRenumberingScope { get; }

        [DispId(15)]
        string UnitAllowedChars { get; }

        [DispId(16)]
        string UnitDefaultValue { get; }

        [DispId(17)]
        int UnitMaxLength { get; }

        [DispId(18)]
        string UnitReplaceString { get; }

        [DispId(19)]
        int QuantityDecimals { get; }

        [DispId(20)]
        double QuantityDefaultValue { get; }

        [DispId(21)]
        bool QuantityMandatory { get; }

        [DispId(22)]
        bool UnitPriceAllowNegative { get; }

        [DispId(23)]
        int UnitPriceDecimals { get; }

        /// <summary>
        /// Dispatch IDs 31 to 35 describe the text file layouts: the import file format, plus the
        /// mapping strings and field separators for import and export.
        /// </summary>
        [DispId(31)]
        FileFormat ImportFileFormat { get; }

        [DispId(32)]
        string ImportTxtMapping { get; }

        [DispId(33)]
        string ImportTxtFieldSeparator { get; }

        [DispId(34)]
        string ExportTxtRowMapping { get; }

        [DispId(35)]
        string ExportTxtFieldSeparator { get; }

        [DispId(41)]
        bool UIShowReport { get; }

        /// <summary>
        /// From dispatch ID 42 on, properties also have setters, so COM callers can change the
        /// export and import file settings. Every member above is read-only.
        /// </summary>
        [DispId(42)]
        string ExportFileExtension { get; set; }

        [DispId(43)]
        FileFormat ExportFileFormat { get; set; }

        [DispId(44)]
        int ExportTxtSkippedRows { get; set; }

        [DispId(45)]
        string ImportFileExtension { get; set; }

        [DispId(46)]
        string ImportFileFormatter { get; set; }
    }
}
