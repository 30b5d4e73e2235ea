using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente un élément du métré, i.e. chapitre, paragraphe ou prix.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("0d11d53c-27c1-4567-a373-02191dfcf743")]
	public interface IWorkItem
	{
		/// <summary>
		/// Obtient l'identifiant de l'élément.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_ID)]
		string Id { get; }

		/// <summary>
		/// Obtient les informations sur le n° de prix de l'élément.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_PRICENUMBER)]
		IWorkItemPriceNumber PriceNumber { get; }	

		/// <summary>
		/// Obtient les informations sur le libellé de l'élément.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_DESIGNATION)]
		IWorkItemDesignation Designation { get; }

		/// <summary>
		/// Obtient les informations sur le parent de l'élément.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_PARENT)]
		IWorkItemParent Parent { get; }

		/// <summary>
		/// Obtient les informations sur le niveau de l'élément.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_LEVEL)]
		IWorkItemLevel Level { get; }

		/// <summary>
		/// Obtient les informations sur le type de l'élément.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_ITEMTYPE)]
		IWorkItemType ItemType { get; }

		/// <summary>
		/// Convertit l'élément en chapitre. Le résultat est uniquement significatif si l'élément
		/// est un chapitre.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_NEXTPROPERTY)]
		IChapterItem AsChapter { get; }

		/// <summary>
		/// Convertit l'élément en prix. Le résultat est uniquement significatif si l'élément
		/// est un prix.
		/// </summary>
		[DispId(WorkItemInterop.DISPID_NEXTPROPERTY + 1)]
		IPriceItem AsPrice { get; }
	}

	/// <summary>
	/// IRootItem redeclares these members with InteropId values, and they must stay equal to these:
	/// Id = 1, PriceNumber = PROPERTY + 1 = 2, and so on up to ItemType = 6.
	/// </summary>
	internal static class WorkItemInterop
	{
		public const int DISPID_ID = 1;
		public const int DISPID_PRICENUMBER = 2;
		public const int DISPID_DESIGNATION = 3;
		public const int DISPID_PARENT = 4;
		public const int DISPID_LEVEL = 5;
		public const int DISPID_ITEMTYPE = 6;
		/// <summary>
		/// Start of the item-specific members: AsChapter is 7 and AsPrice is 8.
		/// </summary>
		public const int DISPID_NEXTPROPERTY = 7;
		/// <summary>
		/// Matches InteropId.DISPID_METHOD, so methods share one range across interfaces.
		/// </summary>
		public const int DISPID_NEXTMETHOD = 128;
	}
}
