/*
 * Presents a titled report whose messages are split into three collections: infos, warnings and
 * errors. Both the importer and the exporter expose one.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("339a4fae-b4ba-47bb-9086-c41f8c1753fe")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReport
    {
        [DispId(1)]
        string Title { get; }

        [DispId(2)]
        IReportMessageCollection Infos { get; }

        [DispId(3)]
        IReportMessageCollection Warnings { get; }

        [DispId(4)]
        IReportMessageCollection Errors { get;}
    }
}
