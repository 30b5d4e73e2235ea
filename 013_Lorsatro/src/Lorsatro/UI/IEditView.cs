/*
 * A view whose edits can be applied or cancelled.
 */
namespace Lorsatro.UI
{
    public interface IEditView : IView
    {
        void ApplyChanges();

        void CancelChanges();
    }
}
