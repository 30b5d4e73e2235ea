/*
 * Fills a ColumnCollection by running the context's Column reader over each node that the
 * subclass's iterator yields. Results are added in the order the iterator returns them.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlColumnCollectionReaderBase : XmlReaderBase<ColumnCollection>
    {
        #region public methods

        protected override void DoDeserialize(ColumnCollection columns)
        {
            ReadColumns(columns);
        }

        #endregion
        #region protected methods

        protected XmlColumnCollectionReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected abstract XPathNodeIterator GetColumnIterator();

        #endregion
        #region private methods

        private void ReadColumns(ColumnCollection columns)
        {
            // One Column reader is fetched before the loop and reused for every node, so each
            // column gets a freshly created entity from the same reader.
            XmlReaderBase<Column> reader = GetReader<Column>();
            XPathNodeIterator ni = GetColumnIterator();

            while (ni.MoveNext())
            {
                columns.Add(reader.Deserialize(ni.Current));
            }
        }

        #endregion
    }
}
