using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    /// <summary>
    /// A company is the text of its node, taken as its name.
    /// </summary>
    internal abstract class XmlCompanyReaderBase : XmlReaderBase<Company>
    {
        protected XmlCompanyReaderBase(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override void DoDeserialize(Company company)
        {
            company.Name = Local.InnerNavigator.Value;
        }
    }
}
