/*
 * Enum naming the edit operations on a bill of quantity, exposed to COM with explicit values 0 to
 * 6.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("0df6ab15-c029-443b-a423-9d93c07ba4d7")]
    public enum BillOfQuantityEditCommand
    {
        LevelUp = 0,
        LevelDown = 1,
        ChangeToComment = 2,
        ChangeToChapter = 3,
        Undo = 4,
        Redo = 5,
        DiscardAll  = 6
    }
}
