using System.Collections.ObjectModel;

namespace Lorsatro.Zalvatro.Domain
{
    /// <summary>
    /// The bill of quantities: its settings, comments and the tree of work items under RootItem.
    /// </summary>
    public class BillOfQuantity
    {
        public BillOfQuantity()
        {
            Comments = new CommentCollection();
            RootItem = new RootItem();
        }

        public string Title { get; set; }

        public BillOfQuantityProperties Properties { get; set; }

        public CommentCollection Comments { get; private set; }

        public RootItem RootItem { get; private set; }
    }

    public class BillOfQuantityProperties
    {
        public int DecimalDigits { get; set; }

        public bool HasDuplicates { get; set; }

        public bool HasLinks { get; set; }

        /// <summary>
        /// In percent, e.g. 19.6.
        /// </summary>
        public double VatRate { get; set; }

        public bool HasMultipleColumns { get; set; }
    }

    public class CommentCollection : Collection<string>
    {
    }
}
