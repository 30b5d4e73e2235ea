using System.Linq;
using Lorsatro.UI;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Processing.Import
{
	/// <summary>
	/// Represents the progression view for the import process
	/// </summary>
	public interface IImportProgressView : IView
	{
		/// <summary>
		/// Indicates if the view is working
		/// </summary>
		bool IsWorking { set; }

		/// <summary>
		/// Enables the edit command
		/// </summary>
		/// <param name="enabled"></param>
		void EnableEditCommand(bool enabled);

		/// <summary>
		/// Shows the toolbox
		/// </summary>
		void ShowToolBox(IToolBoxView view);

		/// <summary>
		/// Requests a decision from the end user and returns a value indicating a user response. If false, the current view has to lock to the previous one
		/// </summary>
		/// <returns>true if the user decided to continue the verification, false otherwise</returns>
		bool ConfirmPrevious();
	}
}
