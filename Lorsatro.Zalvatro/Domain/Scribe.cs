/*
 * Data classes that describe a tender file's print layout. A Scribe holds the project-wide
 * defaults and the documents. Each Document holds its columns and its specific pages, and works
 * out its Type from its file name instead of storing it. The constructors create the three
 * collections, so Documents, Columns and SpecificPages are never null and readers fill them in
 * place. FontInfo values are not created here and stay null until they are set.
 */
using System.Collections.ObjectModel;
using System.IO;

namespace Lorsatro.Zalvatro.Domain
{
    /// <summary>
    /// The print layout of a tender file and the scanned documents (pages) that go with it.
    /// </summary>
    public class Scribe
    {
        public Scribe()
        {
            Documents = new DocumentCollection();
        }

        public int DefaultDecimalDigits { get; set; }

        public PageOrientation DefaultOrientation { get; set; }

        public FontInfo Font { get; set; }

        public DocumentCollection Documents { get; private set; }
    }

    public enum PageOrientation
    {
        Portrait,
        Landscape
    }

    public enum DocumentType
    {
        Undefined,
        /// <summary>The specification (DET).</summary>
        Specification,
        /// <summary>The price schedule (BPX).</summary>
        BillOfQuantity
    }

    public class FontInfo
    {
        public string Name { get; set; }

        public int Size { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Strikeout { get; set; }

        public bool Underline { get; set; }
    }

    public class Document
    {
        public Document()
        {
            Columns = new ColumnCollection();
            SpecificPages = new PageCollection();
        }

        public string SourceId { get; set; }

        public string Filename { get; set; }

        public int PageCount { get; set; }

        public PageOrientation DefaultOrientation { get; set; }

        public int DefaultFieldHeight { get; set; }

        public FontInfo DefaultFont { get; set; }

        public ColumnCollection Columns { get; private set; }

        public PageCollection SpecificPages { get; private set; }

        /// <summary>
        /// Told by the file name, as the project folder pairs them: "LOT01.det.pdf" or "LOT01det"
        /// is the specification, "LOT01.bpx.pdf" or "LOT01bpx" the price schedule.
        /// </summary>
        public DocumentType Type
        {
            get
            {
                // A null Filename is read as empty and gives Undefined. The name is lowered first,
                // so "LOT01.DET.pdf" also gives Specification. GetFileNameWithoutExtension drops
                // only the last extension, so "LOT01.det.pdf" becomes "lot01.det", which ends with
                // "det".
                string name = Path.GetFileNameWithoutExtension(Filename ?? string.Empty).ToLowerInvariant();
                // A bare "LOT01.bpx" loses "bpx" as its extension and leaves "lot01", so it gives
                // Undefined. The suffix must stand before the extension, or with no extension
                // after it.
                if (name.EndsWith("det"))
                {
                    return DocumentType.Specification;
                }
                return name.EndsWith("bpx") ? DocumentType.BillOfQuantity : DocumentType.Undefined;
            }
        }
    }

    public class Column
    {
        public string Name { get; set; }

        public int Width { get; set; }

        public int Left { get; set; }

        public bool IsPrinted { get; set; }

        public int DecimalDigits { get; set; }

        public FontInfo Font { get; set; }
    }

    public class Page
    {
        public string SourceId { get; set; }

        public PageOrientation DefaultOrientation { get; set; }

        public int DefaultDecimalDigits { get; set; }

        public bool ContainsData { get; set; }

        public FontInfo DefaultFont { get; set; }
    }

    public class DocumentCollection : Collection<Document>
    {
    }

    public class ColumnCollection : Collection<Column>
    {
    }

    public class PageCollection : Collection<Page>
    {
    }
}
