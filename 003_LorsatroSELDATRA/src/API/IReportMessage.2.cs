/*
 * Describes one report entry with its text and severity. Details holds child messages of the same
 * kind, so entries can nest, and HasDetails sits beside it.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Reporting;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("45289823-532f-4367-bbc3-6f035ffa7329")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReportMessage
    {
        [DispId(1)]
        string Text { get; }

        [DispId(2)]
        ReportSeverity Severity { get; }

        [DispId(3)]
        bool HasDetails { get; }

        [DispId(4)]
        IReportMessageCollection Details { get; }
    }
}
