using System.Collections.ObjectModel;

namespace Lorsatro.Zalvatro.Domain
{
    public enum MessageCategory
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// A note that the tender file carries for the reader.
    /// </summary>
    public class Message
    {
        public MessageCategory Category { get; set; }

        public string Text { get; set; }
    }

    public class MessageCollection : Collection<Message>
    {
    }
}
