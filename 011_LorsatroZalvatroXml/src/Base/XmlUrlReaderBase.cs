/*
 * Reads a Url by creating the entity only; DoDeserialize reads no values from the node, so the Url
 * keeps its constructed state.
 */
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlUrlReaderBase : XmlReaderBase<Url>
    {
        #region public methods

        protected override void DoDeserialize(Url url)
        {
        }

        #endregion
        #region protected methods

        protected XmlUrlReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        #endregion
    }
}
