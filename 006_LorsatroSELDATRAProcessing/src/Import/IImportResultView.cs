using Lorsatro.UI;

namespace Lorsatro.SELDATRA.Processing.Import
{
	/// <summary>
	/// Represents view for import result
	/// </summary>
	public interface IImportResultView : IView
	{
		/// <summary>
		/// Shows the report
		/// </summary>
		void ShowReport();
	}
}
