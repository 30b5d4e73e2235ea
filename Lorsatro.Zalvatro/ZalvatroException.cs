using System;

namespace Lorsatro.Zalvatro
{
    /// <summary>
    /// Raised when a tender file cannot be read or updated.
    /// </summary>
    [Serializable]
    public class ZalvatroException : Exception
    {
        public ZalvatroException(string message) : base(message)
        {
        }

        public ZalvatroException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
