/*
 * Window that shows a detail IView under a title and returns a bool result.
 */
namespace Lorsatro.UI
{
    public interface IViewDialog : IWindow, IView
    {
        bool Show(string title, IView detailView);
    }
}
