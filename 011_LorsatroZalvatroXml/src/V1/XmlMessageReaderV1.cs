using System;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// A V1 message is the text of an sc:iInfo element; its sc:Category names the category
    /// (Information when absent or unknown).
    /// </summary>
    internal class XmlMessageReaderV1 : XmlMessageReaderBase
    {
        public XmlMessageReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override MessageCategory ReadCategory()
        {
            MessageCategory category;
            return Enum.TryParse(Local.ReadString(XmlV1Res.AttrInfoCategory), out category)
                ? category
                : MessageCategory.Information;
        }

        protected override string ReadText()
        {
            return Local.InnerNavigator.Value;
        }
    }
}
