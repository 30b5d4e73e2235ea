using System;

namespace Lorsatro.SELDATRA.Detection.Services
{
    /// <summary>
    /// Custom exception to share to user friendly message
    /// </summary>
    public class UserException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public UserException(string message)
            : base(message)
        {
        }
    }
}
