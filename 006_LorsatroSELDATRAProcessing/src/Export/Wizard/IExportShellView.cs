using Lorsatro.UI;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.Processing.Import;

namespace Lorsatro.SELDATRA.Processing.Export.Wizard
{
	/// <summary>
	/// Defines the shell of the export wizard
	/// </summary>
	public interface IExportShellView : IWizardView, IView, IMessageNotifier
	{
		/// <summary>
		/// Hide the messages panel
		/// </summary>
		void HideMessage();

		/// <summary>
		/// Set the caption of the Next command
		/// </summary>
		/// <param name="caption">the caption</param>
		void SetNextCommandCaption(string caption);
	}
}
