using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Version one has no lot element (the lot collection selects nothing), so no value is read.
    /// </summary>
    internal class XmlLotReaderV1 : XmlReaderBase<Lot>
    {
        public XmlLotReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override void DoDeserialize(Lot lot)
        {
        }
    }
}
