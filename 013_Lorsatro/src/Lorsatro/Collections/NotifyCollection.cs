using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Lorsatro.Collections
{
    /// <summary>
    /// Special implementation of the parent class that notifies a subscriber whenever any of 
    /// the collection items changes.
    /// </summary>
    /// <remarks>
    /// This collection is an observable collection and use <see cref="CollectionChangedEventHandler"/> to notify the
    /// observer.
    /// </remarks>
    /// <typeparam name="T">Type of the value.</typeparam>
    public class NotifyCollection<T>: Collection<T>
    {
        #region Events
        
        #region CollectionChangedEventHandler

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        public event CollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Event handler for <see cref="CollectionChanged">CollectionChanged</see> event.
        /// </summary>
        public delegate void CollectionChangedEventHandler(object sender, CollectionChangedEventArgs e);

        #endregion
        #endregion

        #region Protected overrides

        /// <summary>
        /// Removes all elements in the collection.
        /// </summary>
        protected override void ClearItems()
        {
            // Handlers run after the base change, so they see the collection already cleared. The
            // removed items are not reported. Item carries the boxed int -1.
            base.ClearItems();
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new CollectionChangedEventArgs(CollectionChangeReason.CollectionCleared, -1));
            }
        }

        /// <summary>
        /// Inserts an element into the <see cref="T:System.Collections.ObjectModel.Collection`1"></see> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert. The value can be null for reference types.</param>
        protected override void InsertItem(int index, T item)
        {
            // Add also comes through here, so Add and Insert both raise ItemAdded. The index is
            // not reported. Replacing an item through the indexer goes through SetItem, which
            // raises no event here.
            base.InsertItem(index, item);
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new CollectionChangedEventArgs(CollectionChangeReason.ItemAdded, item));
            }
        }

        /// <summary>
        /// Removes the element at the specified index of the <see cref="T:System.Collections.ObjectModel.Collection`1"></see>.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            // The item is read before removal because afterwards this index holds the next
            // element, or none.
            T item = Items[index];
            base.RemoveItem(index);
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new CollectionChangedEventArgs(CollectionChangeReason.ItemRemoved, item));
            }
        }

        #endregion
    }
}
