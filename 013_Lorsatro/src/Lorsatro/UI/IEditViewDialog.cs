/*
 * Window that shows an IEditView under a title and returns a bool result.
 */
namespace Lorsatro.UI
{
    public interface IEditViewDialog : IWindow, IView
    {
        bool Show(string title, IEditView editView);
    }
}
