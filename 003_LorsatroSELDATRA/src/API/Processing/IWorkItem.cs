namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Représente un élement du métré débarrassé de ses enfants.
    /// Attention à ne pas confondre avec l’élément root appelé aussi « bordereau des prix ».
    /// </summary>
    [Guid("0d11d53c-27c1-4567-a373-02191dfcf743")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItem
    {
        /// <summary>
        /// Retourne un identifiant unique pour chaque élément du métré généré lors de l'import
        /// </summary>
        [DispId(WorkItemInterop.DISPID_ID)]
        string Id { get; }

        /// <summary>
        /// Retourne l’objet PriceNumber correspondant à la colonne del’éditeur DPGF / DQE
        /// </summary>
        [DispId(WorkItemInterop.DISPID_PRICENUMBER)]
        IWorkItemPriceNumber PriceNumber { get; }

        /// <summary>
        /// Retourne l’objet Designation correspondant à la colonne Désignation de l’éditeur DPGF / DQE
        /// </summary>
        [DispId(WorkItemInterop.DISPID_DESIGNATION)]
        IWorkItemDesignation Designation { get; }

        /// <summary>
        /// Retourne l’objet Parent correspondant à la colonne Parent de l’éditeur DPGF / DQE
        /// </summary>
        [DispId(WorkItemInterop.DISPID_PARENT)]
        IWorkItemParent Parent { get; }

        /// <summary>
        /// Retourne l’objet Level correspondant à la colonne Level de l’éditeur DPGF / DQE
        /// </summary>
        [DispId(WorkItemInterop.DISPID_LEVEL)]
        IWorkItemLevel Level { get; }

        /// <summary>
        /// Retourne l’objet Type correspondant à la colonne Type dans l’éditeur DPGF / DQE
        /// <seealso cref="WorkItemTypeInterop"/>
        /// </summary>
        [DispId(WorkItemInterop.DISPID_ITEMTYPE)]
        IWorkItemType ItemType { get; }

        /// <summary>
        /// Retourne l’IWorkItem convertie en élément de type Chapitre ou null si le type de l’élément n’est pas un chapitre
        /// </summary>
        [DispId(WorkItemInterop.DISPID_NEXTPROPERTY + 0)]
        IChapterItem AsChapter { get; }

        /// <summary>
        /// Retourne l’IWorkItem convertie en élément de type Prix ou null si le type de l’élément n’est pas un prix 
        /// </summary>
        [DispId(WorkItemInterop.DISPID_NEXTPROPERTY + 1)]
        IPriceItem AsPrice { get; }

        /// <summary>
        /// Retourne l’IWorkItem convertie en élément de type Amount ou null si le type de l’élément n’est pas un amount
        /// </summary>
        [DispId(WorkItemInterop.DISPID_NEXTPROPERTY + 2)]
        IAmountItem AsAmount { get; }
    }
}
