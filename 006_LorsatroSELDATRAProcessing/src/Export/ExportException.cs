/*
 * Exception type that holds just a message, with no inner exception.
 */
using System;

namespace Lorsatro.SELDATRA.Processing.Export
{
    public class ExportException : Exception
    {
        public ExportException(string message) : base(message)
        {
        }
    }
}
