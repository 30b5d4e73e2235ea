/*
 * Editing surface for a bill of quantity, where each edit takes an IWorkItemSelection and returns
 * a Boolean. IsCommandAvailable tests a BillOfQuantityEditCommand against a selection, and CanUndo
 * and CanRedo pair with Undo and Redo. LevelDown also takes the price number and designation of a
 * new chapter. No member carries a DispId attribute.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [Guid("961a7b33-016e-452b-b3a4-014d03d2237d")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBillOfQuantityEditor
    {
        Boolean CanUndo { get; }
        Boolean CanRedo { get; }

        Boolean IsCommandAvailable(BillOfQuantityEditCommand command, IWorkItemSelection selection);

        Boolean LevelUp(IWorkItemSelection selection);
        Boolean LevelDown(IWorkItemSelection selection, String newChapterPriceNumber, String newChapterDesignation);
        Boolean TransformToComment(IWorkItemSelection selection);
        Boolean TransformToChapter(IWorkItemSelection selection);

        void Undo();
        void Redo();
        void Validate();
   }
}
