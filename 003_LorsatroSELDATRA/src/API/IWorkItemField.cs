using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente un champ provenant d'un élément du métré.
	/// </summary>
	/// <typeparam name="T">Le type de la valeur du champ.</typeparam>
	[ComVisible(false)]
	public interface IWorkItemField<T>
	{
		/// <summary>
		/// Obtient la valeur courante du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_CURRENT)]
		T Current { get; }

		/// <summary>
		/// Obtient la valeur originale du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ORIGINAL)]
		T Original { get; }

		/// <summary>
		/// Indique si le champ a été modifié.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ISMODIFIED)]
		bool IsModified { get; }
	}

	/// <summary>
	/// Each field interface redeclares Current, Original and IsModified with new, using these same
	/// ids (1, 2, 3). A client can then read every field alike, whatever the value type.
	/// </summary>
	internal static class WorkItemFieldInterop
	{
		public const int DISPID_CURRENT = 1;
		public const int DISPID_ORIGINAL = 2;
		public const int DISPID_ISMODIFIED = 3;
	}
}
