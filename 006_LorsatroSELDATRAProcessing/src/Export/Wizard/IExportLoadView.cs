using Lorsatro.UI;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Processing.Export.Wizard
{
	/// <summary>
	/// Define a typed view for the load consolidated step of the export wizard
	/// </summary>
	public interface IExportLoadView : IView
	{
		/// <summary>
		/// Write-only, so callers must track the working state themselves.
		/// </summary>
		bool IsWorking { set; }
	}
}
