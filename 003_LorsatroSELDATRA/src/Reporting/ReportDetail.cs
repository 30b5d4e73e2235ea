namespace Lorsatro.SELDATRA.Reporting
{
    /// <summary>
    /// One line of a report; details with the same summary are counted by GroupBy.
    /// </summary>
    internal class ReportDetail
    {
        public string Message { get; set; }

        public ReportSeverity Severity { get; set; }

        public string GroupBy { get; set; }
    }
}
