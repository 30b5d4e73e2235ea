using Lorsatro.UI;

namespace Lorsatro.SELDATRA.Processing.Import
{
	using Lorsatro.SELDATRA;
	using Lorsatro.SELDATRA.Processing.Domain;


	/// <summary>
	/// Represents the ImportWizard view
	/// </summary>
	public interface IImportWizardView : IView
	{
		/// <summary>
		/// Shows the view, in Wizard Modal mode
		/// </summary>
		/// <param name="project">the com project itemm</param>
		/// <param name="generateImportFile">a value indicating whether the import file have to be
		/// generated</param>
		/// <param name="importFilePath">the full path or null if the dialog have to ask for one</param>
		/// <returns>true if the user completed the action, false otherwise</returns>
		bool Show(ref ComProject project, bool generateImportFile, ref string importFilePath);

	}
}
