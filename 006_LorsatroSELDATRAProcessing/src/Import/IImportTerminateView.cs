using Lorsatro.UI;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Processing.Import
{
	/// <summary>
	/// Represents the terminate import view
	/// </summary>
	public interface IImportTerminateView : IView
	{
		/// <summary>
		/// Indicates if the view is working
		/// </summary>
		bool IsWorking { set; }

		/// <summary>
		/// Indicates if the user interface is interactive
		/// </summary>
		bool IsInteractive { set; }

		/// <summary>
		/// Sets the document id
		/// </summary>
		string DocumentId { set; }

	}
}
