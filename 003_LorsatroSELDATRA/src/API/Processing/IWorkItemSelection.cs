namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Représente une liste reconfigurable d’éléments arbitraire à l’intérieur du métré pour une action déterminée.
    /// </summary>
    [Guid("b2e87ed2-83e6-40a1-9146-5b3b2e7e69be")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemSelection
    {
        /// <summary>
        /// Retourne le nombre d’éléments actuellement sélectionnés dans cette sélection.
        /// </summary>
        [DispId(1)]
        int SelectedCount { get; }

        /// <summary>
        /// Retourne la liste des éléments faisant actuellement partie de la sélection.
        /// </summary>
        [DispId(2)]
        IWorkItemCollection WorkItems { get; }

        /// <summary>
        /// Rajoute cet élément au groups d'éléments sélèctionnés
        /// </summary>
        /// <param name="item">L'élément à rajouter</param>
        [DispId(128)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] IWorkItem item);

        /// <summary>
        /// Supprime l’élément donné du groupe d'éléments sélèctionnés
        /// </summary>
        /// <param name="item">L'élément à supprimer</param>
        [DispId(129)]
        void Remove([MarshalAs(UnmanagedType.IDispatch)] IWorkItem item);

        /// <summary>
        /// Supprime tous les éléments du groupes d'éléments sélèctionnés
        /// </summary>
        [DispId(130)]
        void Clear();
    }
}
