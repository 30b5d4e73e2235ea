/*
 * A list of report messages that also implements the API's collection interface. The explicit
 * indexer returns the same element typed as IReportMessage, and Empty is one shared instance.
 */
using System.Collections.Generic;
using Lorsatro.SELDATRA.API;

namespace Lorsatro.SELDATRA.Reporting
{
    public class ReportMessageCollection : List<ReportMessage>, IReportMessageCollection
    {
        public static readonly ReportMessageCollection Empty = new ReportMessageCollection();

        public ReportMessageCollection()
        {
        }

        public ReportMessageCollection(IEnumerable<ReportMessage> messages)
            : base(messages)
        {
        }

        IReportMessage IReportMessageCollection.this[int index]
        {
            get { return this[index]; }
        }
    }
}
