using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{

    /// <summary>
    /// Représente l'élément correspondant au niveau zéro de l'arborescence du métré de l’éditeur. 
    /// Synonyme de SDP, ou du nom du sous-détail.
    /// </summary>
    [Guid("1CAA25B7-DF28-49AD-90E5-D61EBF2F950F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IRootItem : IGroupItem, IWorkItem
    {
        /// <summary>
        /// <para>Retourne un identifiant unique pour chaque élément du métré généré lors de l'import.</para>
        /// <para>
        /// À noter qu’un élément possède un identifiant différent à chaque nouvel import du métré original,
        /// en revanche le même élément identifié par son code prix sur plusieurs sous-détail aura
        /// toujours le même identifiant. Cela permet par exemple de détecter si un élément d’un
        /// sous-détails a été copié d’un autre sous-détail. 
        /// </para>
        /// </summary>
        [DispId(1)]
        String Id { get; }

        /// <summary>
        /// Retourne l’objet PriceNumber correspondant à la colonne del’éditeur DPGF / DQE
        /// </summary>
        [DispId(2)]
        IWorkItemPriceNumber PriceNumber { get; }

        /// <summary>
        /// Retourne l’objet Designation correspondant à la colonne Désignation de l’éditeur DPGF / DQE
        /// </summary>
        [DispId(3)]
        IWorkItemDesignation Designation { get; }

        /// <summary>
        /// Retourne l’objet Parent correspondant à la colonne Parent de l’éditeur DPGF / DQE
        /// </summary>
        [DispId(4)]
        IWorkItemParent Parent { get; }

        /// <summary>
        /// Retourne l’objet Level correspondant à la colonne Level de l’éditeur DPGF / DQE
        /// </summary>
        [DispId(5)]
        IWorkItemLevel Level { get; }

        /// <summary>
        /// Retourne l’objet Type correspondant à la colonne Type dans l’éditeur DPGF / DQE
        /// </summary>
        [DispId(6)]
        IWorkItemType ItemType { get; }

        /// <summary>
        /// Retourne la collection des éléments immédiatement inferieurs à cet élément de premier niveau
        /// </summary>
        [DispId(7)]
        IWorkItemCollection WorkItems { get; }

        /// <summary>
        /// Recherche un élément à partir de son identifiant
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [DispId(128)]
        IWorkItem GetById(String id);
    }
}
