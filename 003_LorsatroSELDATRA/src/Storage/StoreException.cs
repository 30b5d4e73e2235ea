using System;

namespace Lorsatro.SELDATRA.Storage
{
    public class StoreException : Exception
    {
        public StoreException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The message followed by the element (path or id) it is about.
        /// </summary>
        public StoreException(string message, string element)
            : base(message + " (" + element + ")")
        {
        }

        public StoreException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
