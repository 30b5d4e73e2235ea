using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lorsatro.SELDATRA.Reporting
{
    /// <summary>
    /// Represents structure that used to hold summary data about report
    /// </summary>
    internal class ReportSummary : IEnumerable<ReportDetail>
    {
        /// <summary>
        /// Keeps details in the order they were added, which is also the enumeration order.
        /// </summary>
        private readonly IList<ReportDetail> _details;

        /// <summary>
        /// Creates summary with specified id
        /// </summary>
        /// <param name="id"><see cref="Id"/></param>
        /// <param name="text"><see cref="RawText"/></param>
        /// <param name="state"><see cref="State"/></param>
        public ReportSummary(int id, string text, int state)
        {
            _details = new List<ReportDetail>();

            Id = id;
            RawText = text;
            State = state;
        }

        /// <summary>
        /// Unique summary id in context of one report
        /// </summary>
        public int Id { get; private set; }
        
        /// <summary>
        /// Text of summary that is shown to user
        /// </summary>
        public string RawText { get; private set; }

        /// <summary>
        /// Severity of the 'Worst' message which type is described by this summary
        /// </summary>
        public int State { get; private set; }

        /// <summary>
        /// Adds new <see cref="ReportDetail"/> to collection
        /// </summary>
        /// <param name="detail">New detail</param>
        public void Add(ReportDetail detail)
        {
            _details.Add(detail);
        }

        /// <summary>
        /// Gets rendered caption of summary
        /// </summary>
        /// <returns>Rendered caption</returns>
        public string GetCaption(ReportSeverity severity)
        {
            // Placeholders are matched case-sensitively. Example: RawText "#count# issues in
            // #groupCount# groups" with three details of the given severity whose GroupBy values
            // are A, A and B renders "3 issues in 2 groups".
            string result = RawText;

            result = result.Replace("#count#", CountAllDetails(severity).ToString());
            result = result.Replace("#groupCount#", CountDetailsByGroup(severity).ToString());

            return result;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _details.GetEnumerator();
        }

        public IEnumerator<ReportDetail> GetEnumerator()
        {
            return _details.GetEnumerator();
        }

        /// <summary>
        /// Details of other severities are ignored; with none matching, both counts are 0.
        /// </summary>
        private int CountAllDetails(ReportSeverity severity)
        {
            return _details.Where(d => d.Severity == severity).Count();
        }

        private int CountDetailsByGroup(ReportSeverity severity)
        {
            // Counts distinct GroupBy values among the matching details, not the details
            // themselves.
            return _details.Where(d => d.Severity == severity).GroupBy(d => d.GroupBy).Count();
        }
    }
}
