using Lorsatro.UI;
namespace Lorsatro.SELDATRA.Processing.Import
{
	/// <summary>
	/// Represents the nodes import selection view
	/// </summary>
	public interface IImportSelectView : IView 
	{

		/// <summary>
		/// Updates the node counts
		/// </summary>
		void UpdateSelectedNodes();
	}
}
