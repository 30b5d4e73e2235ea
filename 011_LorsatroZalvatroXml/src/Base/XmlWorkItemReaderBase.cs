/*
 * Shared reader for every work item kind. It fills the designation, price number and source id,
 * and reads markings into the item's existing collection. Last, it registers the item with the
 * context at the level read from the node.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlWorkItemReaderBase<T> : XmlReaderBase<T>
        where T : WorkItemBase
    {
        #region public methods

        protected override void DoDeserialize(T workItem)
        {
            workItem.Designation = ReadDesignationValue();
            workItem.PriceNumber = ReadPriceNumberValue();
            workItem.SourceId = ReadIdValue();

            // Markings go into the collection the item already holds, through the context's reader
            // for MarkingCollection<RowMarking>.
            ReadMarkings(workItem.Markings);

            // Registration comes last, so the item handed to the context already has its fields
            // and markings set.
            Context.AddWorkItem(workItem, ReadLevelValue());
        }

        #endregion
        #region protected methods

        protected XmlWorkItemReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected abstract XPathNavigator GetMarkingsNavigator();
        protected abstract string ReadDesignationValue();
        protected abstract string ReadIdValue();
        protected abstract int ReadLevelValue();
        protected abstract string ReadPriceNumberValue();

        #endregion
        #region private methods

        private void ReadMarkings(MarkingCollection<RowMarking> markings)
        {
            GetReader<MarkingCollection<RowMarking>>().Deserialize(GetMarkingsNavigator(), markings);
        }

        #endregion
    }
}
