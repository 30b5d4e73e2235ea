/*
 * View contracts: any view can show waiting; edit views apply or cancel changes; dialogs show
 * titled views.
 */
namespace Lorsatro.UI
{
	public interface IView
	{
		void Wait(bool waiting);
	}

	public interface IViewDialog : IWindow, IView
	{
		bool Show(string title, IView detailView);
	}

	public interface IEditView : IView
	{
		void ApplyChanges();
		void CancelChanges();
	}

	public interface IEditViewDialog : IWindow, IView
	{
		bool Show(string title, IEditView editView);
	}
}
