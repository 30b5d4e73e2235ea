namespace Lorsatro.SELDATRA.Processing.Toolbox
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using Api = Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;

    /// <summary>
    /// ComWorkItem collection
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("b937851b-f691-40d8-8371-2a8ff5388567")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComWorkItemSelection : Api.IWorkItemSelection, IEnumerable<ComWorkItemBase>
    {
        /// <summary>
        /// Creates a new instance of ComWorkItem Collection
        /// </summary>
        public ComWorkItemSelection()
        {
            _workItems = new List<ComWorkItemBase>();
        }

        #region Implementation of IWorkItemCollection

        /// <summary>
        /// Collections of the WorkItems
        /// </summary>
        public ComWorkItemCollection WorkItems
        {
            // Builds a new collection on every read, so adding to or removing from the returned
            // collection never changes this selection. Use Add, Remove, Clear or the setter
            // instead.
            get { return GetWorkItemsInternal(); }
            set { SetWorkItemsInternal(value); }
        }

        #endregion

        #region Implementation of IEnumerable

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Enumerates a copy of the items, so calling Add or Remove inside a foreach over this
            // selection does not break the enumeration.
            return GetWorkItemsInternal().GetEnumerator();
        }

        #endregion

        #region Implementation of IEnumerable<out IWorkItem>

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.IEnumerator`1"/> object that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        IEnumerator<ComWorkItemBase> IEnumerable<ComWorkItemBase>.GetEnumerator()
        {
            return GetWorkItemsInternal().GetEnumerator();
        }

        #endregion

        #region Implementation of IWorkItemSelection

        /// <summary>
        /// Nb de work items sélectionnés
        /// </summary>
        public int SelectedCount
        {
            // Add never checks for an existing entry, so an item added twice counts twice.
            get { return _workItems.Count; }
        }

        /// <summary>
        /// workitems sélectionnés
        /// </summary>
        Api.IWorkItemCollection Api.IWorkItemSelection.WorkItems
        {
            get { return WorkItems; }
        }

        /// <summary>
        /// Ajoute un élément
        /// </summary>
        /// <param name="item">workitem à ajouter</param>
        public void Add(Api.IWorkItem item)
        {
            var workItem = Enforce.Is<ComWorkItemBase>(item);
            _workItems.Add(workItem);
        }

        /// <summary>
        /// Supprime tous les éléments
        /// </summary>
        public void Clear()
        {
            _workItems.Clear();
        }

        /// <summary>
        /// Supprime un élément
        /// </summary>
        /// <param name="item">workitem à supprimer</param>
        public void Remove(Api.IWorkItem item)
        {
            var workItem = Enforce.Is<ComWorkItemBase>(item);
            // List.Remove drops only the first matching entry. It does nothing if the item is
            // absent.
            _workItems.Remove(workItem);
        }

        #endregion

        private readonly List<ComWorkItemBase> _workItems;

        private ComWorkItemCollection GetWorkItemsInternal()
        {
            var wrkCol = new ComWorkItemCollection();
            foreach (ComWorkItemBase workItem in _workItems)
            {
                wrkCol.Add(workItem);
            }

            return wrkCol;
        }

        private void SetWorkItemsInternal(ComWorkItemCollection value)
        {
            // Clears first, then copies, so the selection ends up holding exactly the items of
            // value, in their order. Because the getter returns a copy, WorkItems = WorkItems
            // keeps the items rather than emptying them.
            _workItems.Clear();
            _workItems.AddRange(value);
        }
    }
}
