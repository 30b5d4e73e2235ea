/*
 * Work item of the amount kind, read through IDispatch; it adds its IWorkItemAmount at dispatch id
 * 7 and its ComAmountType subtype at 8 to what IWorkItem declares.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("0017d291-9dbf-4467-a72f-5ef69f9ec9c7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAmountItem : IWorkItem
    {
        [DispId(7)]
        IWorkItemAmount Amount { get; }

        [DispId(8)]
        ComAmountType ItemSubType { get; }
    }
}
