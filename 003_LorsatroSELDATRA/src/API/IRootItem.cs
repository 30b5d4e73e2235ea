using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente un nœud racine du métré.
	/// </summary>
    [Guid("1CAA25B7-DF28-49AD-90E5-D61EBF2F950F")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRootItem : IGroupItem, IWorkItem
    {
		/// <summary>
		/// Obtient un identifiant unique de cet élément.
		/// </summary>
        [DispId(InteropId.DISPID_ENUM)]
        string Id { get; }

		/// <summary>
		/// Obtient le champ 'n° de prix' de l'élément.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 1)]
        new IWorkItemPriceNumber PriceNumber { get; }

		/// <summary>
		/// Obtient le champ 'libellé' de l'élément.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 2)]
        new IWorkItemDesignation Designation { get; }

		/// <summary>
		/// Obtient le champ 'parent' de l'élément.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 3)]
        new IWorkItemParent Parent { get; }

		/// <summary>
		/// Obtient le champ 'niveau' de l'élément.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 4)]
        new IWorkItemLevel Level { get; }

		/// <summary>
		/// Obtient le champ 'type' de l'élément.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 5)]
        new IWorkItemType ItemType { get; }

		/// <summary>
		/// Obtient la collection des éléments de la racine.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 6)]
        IWorkItemCollection WorkItems { get; }

		/// <summary>
		/// Renvoie un élément à partir de son identifiant unique.
		/// </summary>
		/// <param name="id">La valeur de l'identifiant.</param>
		/// <returns>L'élément trouvé, ou null si cet identifiant n'existe pas dans la racine.</returns>
        [DispId(InteropId.DISPID_METHOD)]
        IWorkItem GetById(string id);
    }
}
