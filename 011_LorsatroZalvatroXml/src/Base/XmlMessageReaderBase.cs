/*
 * Fills a Message with its category and text, both taken from abstract readers that each
 * format-specific subclass implements.
 */
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
	internal abstract class XmlMessageReaderBase : XmlReaderBase<Message>
	{
		protected XmlMessageReaderBase(XmlProjectReaderContext context) : base(context)
		{
		}

		protected abstract MessageCategory ReadCategory();

		protected abstract string ReadText();

		protected override void DoDeserialize(Message message)
		{
			message.Category = ReadCategory();
			message.Text = ReadText();
		}
	}
}
