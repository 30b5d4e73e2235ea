using System;

namespace FenvoVik
{
    /// <summary>
    /// The update server gave no feed for the application.
    /// </summary>
    public class UnknownAppException : Exception
    {
        public UnknownAppException(string appId) : base(string.Format("Unknown application: {0}", appId)) { }
    }
}
