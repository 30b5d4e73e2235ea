namespace Lorsatro.SELDATRA.Reporting
{
    /// <summary>
    ///     Represents result items to be included in a <see cref="SynthesisReport"/>
    /// </summary>
    public class ReportData
    {
        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="message">Descriptive log message.</param>
        /// <param name="severity">Error levl classification.</param>
        public ReportData(string message, ReportSeverity severity)
        {
            // Only message and severity are set; GroupBy and SummaryText stay null until assigned.
            Message = message;
            Severity = severity;
        }

        /// <summary>
        ///     Pre-grouping key.
        /// </summary>
        public string GroupBy
        {
            get;
            set;
        }

        /// <summary>
        ///     Log message.
        /// </summary>
        public string Message
        {
            get;
            set;
        }

        /// <summary>
        ///     Error level.
        /// </summary>
        public ReportSeverity Severity
        {
            get;
            set;
        }

        /// <summary>
        ///     Group description.
        /// </summary>
        public string SummaryText
        {
            get;
            set;
        }
    }
}
