/*
 * Wraps a failure in report generation, keeping the underlying exception.
 */
using System;

namespace Lorsatro.SELDATRA.Reporting
{
    public class ReportException : Exception
    {
        public ReportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
