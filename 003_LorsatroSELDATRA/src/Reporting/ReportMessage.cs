/*
 * One report line exposed to COM, built either from a single detail or from a summary for one
 * severity. A detail message has no child collection. A summary message takes the summary's
 * caption for that severity and gets one child per detail of the same severity. When there are no
 * children, Details yields an empty enumerable and the COM property gives
 * ReportMessageCollection.Empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;

namespace Lorsatro.SELDATRA.Reporting
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b85340bb-0639-4c30-9d0d-0c41401167b5")]
    public class ReportMessage : IReportMessage
    {
        private readonly ReportMessageCollection _details;

        internal ReportMessage(ReportDetail detail)
        {
            Text = detail.Message;
            Severity = detail.Severity; ;
        }

        internal ReportMessage(ReportSummary summary, ReportSeverity severity)
        {
            Text = summary.GetCaption(severity);
            Severity = severity;

            _details = new ReportMessageCollection();
            // Details of other severities are skipped, e.g. a summary with two errors and one
            // warning gives its Error message two children.
            foreach (ReportDetail detail in summary.Where(d => d.Severity == severity))
            {
                _details.Add(new ReportMessage(detail));
            }
        }

        public IEnumerable<ReportMessage> Details
        {
            get
            {
                if (_details == null)
                    return Enumerable.Empty<ReportMessage>();
                return _details;
            }
        }

        public ReportSeverity Severity { get; private set; }

        #region IReportMessage

        IReportMessageCollection IReportMessage.Details
        {
            get
            {
                if (_details == null)
                    return ReportMessageCollection.Empty;
                return _details;
            }
        }

        public bool HasDetails
        {
            // False both for a detail message, which has no collection, and for a summary with no
            // matching details.
            get { return _details != null && _details.Any(); }
        }

        public string Text { get; private set; }
        #endregion //IReportMessage
    }
}
