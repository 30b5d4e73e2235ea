using Lorsatro.UI;
using Lorsatro.SELDATRA.Reporting;

namespace Lorsatro.SELDATRA.Processing.Import
{
	/// <summary>
	/// Represents the report detail views
	/// </summary>
	public interface IReportDetailView : IView
	{
		/// <summary>
		/// Sets the report
		/// </summary>
		/// <param name="report">the report</param>
		void SetReport(Report report);
	}
}
