/*
 * Reads a bill of quantities from an XML node in a fixed order: title, properties, comments, then
 * each work item. Last, it asks the shared context to build the tree. Subclasses supply the
 * navigators, the work item iterator, the title and the type lookup for one XML format. Each work
 * item node is mapped from its WorkItemType to a domain class. The reader for that class is
 * fetched from the context once and then cached for the rest of this reader's life.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlBillOfQuantityReaderBase : XmlReaderBase<BillOfQuantity>
    {
        #region constructor and destructor

        protected XmlBillOfQuantityReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
            _workItemReaders = new Dictionary<Type, IXmlReader>();
        }

        #endregion
        #region public methods

        protected override void DoDeserialize(BillOfQuantity billOfQuantity)
        {
            billOfQuantity.Title = ReadTitleValue();
            billOfQuantity.Properties = ReadEntity<BillOfQuantityProperties>(
                GetPropertiesNavigator());

            ReadCollection<CommentCollection>(
                billOfQuantity.Comments, GetCommentsNavigator());

            ReadWorkItems();

            // Runs after ReadWorkItems, so every item read has already been handed to
            // Context.AddWorkItem with its level.
            Context.BuildTree(billOfQuantity);
        }

        #endregion

        #region protected methods

        protected abstract XPathNavigator GetCommentsNavigator();
        protected abstract XPathNavigator GetPropertiesNavigator();
        protected abstract XPathNodeIterator GetWorkItemIterator();
        protected abstract string ReadTitleValue();

        protected abstract WorkItemType ReadWorkItemType(XPathSimpleNavigator navigator);

        #endregion
        #region private fields

        /// <summary>
        /// One reader per work item class, reused for every matching node; each reuse replaces that
        /// reader's Local with the current node.
        /// </summary>
        private readonly Dictionary<Type, IXmlReader> _workItemReaders;

        #endregion

        #region private methods

        private static Type GetClassTypeFromWorkItemType(WorkItemType workItemType)
        {
            switch (workItemType)
            {
                case WorkItemType.Chapter: return typeof(ChapterItem);
                case WorkItemType.Price: return typeof(PriceItem);
                case WorkItemType.Comment: return typeof(CommentItem);
                case WorkItemType.Amount: return typeof(AmountItem);
            }

            // An unknown WorkItemType gives null, and ReadWorkItems then skips that node without
            // an error.
            return null;
        }

        private IXmlReader GetConcreteWorkItemReader(XPathNavigator nav)
        {
            XPathSimpleNavigator nav2 = Context.CreateNavigator(nav);
            WorkItemType workItemType = ReadWorkItemType(nav2);
            Type t = GetClassTypeFromWorkItemType(workItemType);

            if (t == null)
            {
                return null;
            }

            IXmlReader reader;

            // The first node of a class creates its reader through the context; later nodes of the
            // same class get the cached instance.
            if (!_workItemReaders.TryGetValue(t, out reader))
            {
                reader = GetReader(t);
                _workItemReaders.Add(t, reader);
            }

            return reader;
        }

        private void ReadWorkItems()
        {
            XPathNodeIterator ni = GetWorkItemIterator();

            while (ni.MoveNext())
            {
                // The same ni.Current serves both the type lookup and the read, because the
                // iterator only moves in the while condition.
                IXmlReader reader = GetConcreteWorkItemReader(ni.Current);

                if (reader != null)
                {
                    reader.Deserialize(ni.Current);
                }
            }
        }

        #endregion
    }
}
