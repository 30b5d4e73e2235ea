/*
 * Application-level processing settings for COM, nearly all readable and writable. They cover
 * import rules for chapters, comments, identifiers and designations; constraints on price numbers,
 * units, quantities and unit prices; and import and export file format settings.
 */
using System;

using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IProcessingAppConfig"/>.
    /// </summary>
    [Guid("2bdb3ee3-0401-4300-b7d2-169fd9e819c9")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProcessingAppConfig
    {
        [DispId(1)]
        int MaxLineCount { get; set; }

        /// <summary>
        /// ChapterImportMode and CommentImportMode share the ImportMode type but are set
        /// independently.
        /// </summary>
        [DispId(2)]
        ImportMode ChapterImportMode { get; set; }

        [DispId(3)]
        ImportMode CommentImportMode { get; set; }

        [DispId(4)]
        bool ChapterMandatory { get; set; }

        [DispId(5)]
        bool IdentAllowAlpha { get; set; }

        [DispId(6)]
        int IdentMaxLength { get; set; }

        [DispId(7)]
        int DesignationMaxLength { get; set; }

        [DispId(8)]
        int MaxLevel { get; set; }

        /// <summary>
        /// The property and its type share the name MaxLevelAction; C# resolves each use by
        /// context.
        /// </summary>
        [DispId(9)]
        MaxLevelAction MaxLevelAction { get; set; }

        [DispId(10)]
        bool PriceNumberAllowAlpha { get; set; }

        [DispId(11)]
        bool PriceNumberMandatory { get; set; }

        [DispId(12)]
        int PriceNumberMaxLength { get; set; }

        [DispId(13)]
        string PriceNumberForComment  { get; set; }

        [DispId(14)]
        PriceNumberRenumberingScope PriceNumberRenumberingScope { get; set; }

        [DispId(15)]
        string UnitAllowedChars { get; set; }

        [DispId(16)]
        string UnitDefaultValue { get; set; }

        [DispId(17)]
        int UnitMaxLength { get; set; }

        [DispId(18)]
        string UnitReplaceString { get; set; }

        /// <summary>
        /// QuantityDecimals and UnitPriceDecimals are separate integer counts, so quantity and unit
        /// price precision can differ.
        /// </summary>
        [DispId(19)]
        int QuantityDecimals { get; set; }

        [DispId(20)]
        double QuantityDefaultValue { get; set; }

        [DispId(21)]
        bool QuantityMandatory { get; set; }

        [DispId(22)]
        bool UnitPriceAllowNegative { get; set; }

        [DispId(23)]
        int UnitPriceDecimals { get; set; }

        /// <summary>
        /// DispIds jump from 23 to 31 and from 35 to 41, leaving gaps. ImportFileFormat and
        /// ExportFileFormat both take a FileFormat, Txt or Xml.
        /// </summary>
        [DispId(31)]
        FileFormat ImportFileFormat { get; set; }

        [DispId(32)]
        string ImportTxtMapping { get; set; }

        /// <summary>
        /// Separators are strings, so they may be longer than one character.
        /// </summary>
        [DispId(33)]
        string ImportTxtFieldSeparator { get; set; }

        [DispId(34)]
        string ExportTxtRowMapping { get; set; }

        [DispId(35)]
        string ExportTxtFieldSeparator { get; set; }

        /// <summary>
        /// The only get-only property here; COM callers cannot set it.
        /// </summary>
        [DispId(41)]
        bool UIShowReport { get; }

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

        /// <summary>
        /// Typed AllowLinksMode rather than bool, unlike the other Allow settings.
        /// </summary>
        [DispId(47)]
        AllowLinksMode UnitPriceAllowLinks { get; set; }

    }
}
