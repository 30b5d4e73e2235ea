/*
 * Report contracts: a provider that maps a parameter to ReportData, COM-visible severities with
 * dispatch IDs 1 to 3, and output formats.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Reporting
{
	public interface IReportDataProvider
	{
		ReportData GetReportData(object param);
	}

	[ComVisible(true), Guid("888797da-d235-4a87-b626-66536198b016")]
	public enum ReportSeverity
	{
		[DispId(1)]
		Info,
		[DispId(2)]
		Warning,
		[DispId(3)]
		Error
	}

	public enum DocumentFormat
	{
		Html,
		Rtf
	}
}
