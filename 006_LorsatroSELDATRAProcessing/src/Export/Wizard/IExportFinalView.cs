using Lorsatro.UI;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Processing.Export.Wizard
{
	/// <summary>
	/// Represents the final view of the export wizard
	/// </summary>
	public interface IExportFinalView : IView
	{
		/// <summary>
		/// Raised to indicate that no scribe has been found in the selection, no information being exported
		/// </summary>
		void WarningNoScribe();
	}
}
