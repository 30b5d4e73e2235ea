namespace Lorsatro.SELDATRA.UI
{
    /// <summary>
    /// A request the user makes from an alert; Data holds what the request needs (a URL for a
    /// Zalvatro message).
    /// </summary>
    public class UserRequest
    {
        public UserRequest(UserRequestType type, object data = null)
        {
            Type = type;
            Data = data;
        }

        public UserRequestType Type { get; private set; }

        public object Data { get; private set; }
    }
}
