using Lorsatro.UI;
using Lorsatro.SELDATRA.Processing.Toolbox;

namespace Lorsatro.SELDATRA.UI
{
	/// <summary>
	/// Declares the interface for toolbox view
	/// </summary>
	public interface IToolBoxView : IEditView
	{
		/// <summary>
		/// Gets a chapter information provider
		/// </summary>
		/// <returns>a instance</returns>
		IChapterInfoProvider GetChapterInfoProvider();

		/// <summary>
		/// Forces a refresh of the UI
		/// </summary>
		void RefreshNodes();

		/// <summary>
		/// Forces a refresh of the commands
		/// </summary>
		void UpdateCommands();

		/// <summary>
		/// Updates the selected nodes counter
		/// </summary>
		void UpdateSelectedNodes();
	}
}
