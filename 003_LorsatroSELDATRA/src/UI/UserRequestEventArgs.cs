namespace Lorsatro.SELDATRA.UI
{
    /// <summary>
    ///     Event arguments for <see cref="UserRequest" /> events.
    /// </summary>
    public class UserRequestEventArgs : EventArgs<UserRequest>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="UserRequestEventArgs" /> class.
        /// </summary>
        /// <param name="request">The user request.</param>
        public UserRequestEventArgs(UserRequest request) : base(request) {}

        /// <summary>
        ///     Gets new the user request.
        /// </summary>
        public UserRequest Request { get { return base.Data; } }
    }
}
