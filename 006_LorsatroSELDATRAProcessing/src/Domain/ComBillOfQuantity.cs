/*
 * Wraps a tender bill of quantities for COM callers. The constructor builds a COM tree from the
 * tender's root and keeps a copy as the working Root, which can be edited or replaced while
 * OriginalRoot stays as read. Work item lookups and listings all go through Root. The bill's
 * properties are answered by the object itself through explicit interface members backed by the
 * tender's property block.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// The bill of quantities of a project. OriginalRoot is the tree as read from the tender; Root
    /// is the tree the import works on (a chapter selection or an edit replaces it).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComBillOfQuantity : IBillOfQuantity, IBillOfQuantityProperties
    {
        private readonly BillOfQuantityProperties _properties;

        public ComBillOfQuantity(ComProject project, BillOfQuantity source)
        {
            Project = project;
            Title = source.Title;
            // A tender with no property block gets a default one, so the property getters below
            // never see null.
            _properties = source.Properties ?? new BillOfQuantityProperties();
            OriginalRoot = new ComRootItem(source);
            // Root starts as a parentless clone of OriginalRoot rather than a second wrap of
            // source.
            Root = (ComRootItem)OriginalRoot.Clone(null);
        }

        public IProject Project { get; private set; }

        public string Title { get; private set; }

        public ComRootItem OriginalRoot { get; private set; }

        /// <summary>
        /// Public setter: a caller may swap in another tree, and WorkItems, FindWorkItemById and
        /// GetFlatWorkItemList then follow whatever tree is set.
        /// </summary>
        public ComRootItem Root { get; set; }

        public IBillOfQuantityProperties Properties
        {
            get { return this; }
        }

        public IWorkItemCollection WorkItems
        {
            get { return Root.WorkItems; }
        }

        public IWorkItem FindWorkItemById(string workItemId)
        {
            // Returns null when no row of Root has that id, even if the row exists in
            // OriginalRoot.
            return Root.FindByExternalID(workItemId);
        }

        public IWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter)
        {
            return Root.GetFlatWorkItemList(filter);
        }

        bool IBillOfQuantityProperties.HasDuplicates { get { return _properties.HasDuplicates; } }
        bool IBillOfQuantityProperties.HasLinks { get { return _properties.HasLinks; } }
        int IBillOfQuantityProperties.DecimalDigits { get { return _properties.DecimalDigits; } }
        double IBillOfQuantityProperties.VatRate { get { return _properties.VatRate; } }
        bool IBillOfQuantityProperties.HasMultipleColumns { get { return _properties.HasMultipleColumns; } }
    }
}
