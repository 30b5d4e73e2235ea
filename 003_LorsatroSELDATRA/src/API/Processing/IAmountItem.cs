/*
 * Amount-line work item for COM that adds the amount value and its ComAmountType subtype at
 * DispIds 7 and 8.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("0017d291-9dbf-4467-a72f-5ef69f9ec9c7")]
    public interface IAmountItem : IWorkItem
    {
        [DispId(7)]
        IWorkItemAmount Amount { get; }

        [DispId(8)]
        ComAmountType ItemSubType { get; }
    }
}
