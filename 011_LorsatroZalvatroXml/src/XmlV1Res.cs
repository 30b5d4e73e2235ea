namespace Lorsatro.Zalvatro.Xml
{
    /// <summary>
    /// The XPaths of the V1 format (also used by V1.1). The file is an Excel 2003 XML workbook:
    /// one worksheet (named after the project) whose rows carry an sc:ILM element (Type, Name,
    /// Level, SubType, Ref) and named cells (Desi, NumP, Unit, Qté, PU, MT); the workbook's
    /// custom properties hold the bill settings, and sc:iScribe the print layout and documents.
    /// Paths starting with ss:Workbook are read from the document node, the others from the node
    /// being read.
    /// </summary>
    internal static class XmlV1Res
    {
        // Project parts, from the document node.
        public const string EltWorkbook = "ss:Workbook";
        public const string EltWorksheet = "ss:Workbook/ss:Worksheet";
        public const string ValProjectName = "ss:Workbook/ss:Worksheet/@ss:Name";
        public const string EltScribe = "ss:Workbook/sc:iScribe";
        public const string EltContract = "ss:Workbook/o:DocumentProperties";
        public const string EltBoqProperties = "ss:Workbook/o:CustomDocumentProperties";
        public const string ValBoqColumns = "ss:Workbook/o:CustomDocumentProperties/o:Colonnes";

        // Contract, under o:DocumentProperties.
        public const string EltContractor = "o:Company";
        public const string ValContractPurpose = "o:Subject";
        public const string ValContractReference = "o:Title";

        /// <summary>
        /// Selects nothing: V1 has no lot, keyword or URL element.
        /// </summary>
        public const string EltEmpty = "self::node()[false()]";

        public const string ValCustomProperties = "o:{0}";
        public const string EltInfo = "sc:iInfo";
        public const string AttrInfoCategory = "@sc:Category";

        // Bill of quantities, under the worksheet. Rows without sc:ILM are titles.
        public const string ValBoqTitle = "ss:Table/ss:Row[not(sc:ILM)][1]/ss:Cell/ss:Data";
        public const string EltRowNonTitle = "ss:Table/ss:Row[sc:ILM]";
        public const string ValuesComment = "ss:Table/ss:Row/ss:Cell/ss:Comment/ss:Data";

        // Work items, under a row.
        public const string ValWorkItemType = "sc:ILM/@sc:Type";
        public const string ValWorkItemName = "sc:ILM/@sc:Name";
        public const string ValWorkItemLevel = "sc:ILM/@sc:Level";
        public const string ValWorkItemSubType = "sc:ILM/@sc:SubType";
        public const string ValWorkItemNameRef = "sc:ILM/@sc:Ref";
        public const string ValWorkItemData = "ss:Cell[ss:NamedCell/@ss:Name='{0}']/ss:Data";
        public const string ValWorkItemFormula = "ss:Cell[ss:NamedCell/@ss:Name='{0}']/@sc:Formula";
        public const string ValWorkItemXLFormula = "ss:Cell[ss:NamedCell/@ss:Name='{0}']/@ss:Formula";
        public const string EltRow = "sc:iRow";
        public const string AttrMarkingDocId = "@sc:ID";
        public const string AttrMarkingPage = "@sc:Page";
        public const string AttrMarkingTop = "@sc:Top";

        // Scribe layout and documents, under sc:iScribe.
        public const string AttrScribeDec = "@sc:Dec";
        public const string AttrScribeOrientation = "@sc:Orientation";
        public const string EltFont = "sc:iFont";
        public const string AttrFontName = "@sc:Name";
        public const string AttrFontSize = "@sc:Size";
        public const string AttrFontBold = "@sc:Bold";
        public const string AttrFontItalic = "@sc:Italic";
        public const string AttrFontStrikeout = "@sc:Strikeout";
        public const string AttrFontUnderline = "@sc:Underline";
        public const string EltImage = "sc:iImage";
        public const string AttrImageID = "@sc:ID";
        public const string AttrImageName = "@sc:Name";
        public const string AttrImageCount = "@sc:Count";
        public const string AttrImageOrientation = "@sc:Orientation";
        public const string AttrImageH = "@sc:H";
        public const string EltColumn = "sc:iColumn";
        public const string AttrColumnName = "@sc:Name";
        public const string AttrColumnW = "@sc:W";
        public const string AttrColumnX = "@sc:X";
        public const string AttrColumnPrint = "@sc:Print";
        public const string AttrColumnDec = "@sc:Dec";
        public const string EltPage = "sc:iPage";
        public const string AttrPageID = "@sc:ID";
        public const string AttrPageOrientation = "@sc:Orientation";
        public const string AttrPageDec = "@sc:Dec";
        public const string AttrPageNoData = "@sc:NoData";
    }
}
