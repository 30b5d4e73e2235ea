/*
 * Describes a collection change as an action plus the items it affected. Items passed to a
 * constructor are copied into NewItems for Add or into OldItems for Remove; any other action keeps
 * neither list. Both getters create an empty list on first read instead of returning null.
 */
using System;
using System.Collections;


namespace Lorsatro.Collections
{
    public class NotifyCollectionChangedEventArgs : EventArgs
    {
        #region Fields

        private ICollection _newItems;
        private ICollection _oldItems;

        #endregion

        #region Constructors

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, ICollection changedItems)
        {
            Action = action;
            // Action must be set before AddItems, because AddItems chooses the target list from
            // it.
            AddItems(changedItems);
        }

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem)
        {
            Action = action;
            // Wraps the single item in a one-element list; a null item becomes one null entry. A
            // value typed as ICollection, such as an array, binds to the other constructor and
            // counts as many items.
            var arr = new ArrayList(1);
            arr.Add(changedItem);
            AddItems(arr);
        }

        #endregion

        #region Properties

        public NotifyCollectionChangedAction Action { get; private set; }

        public ICollection NewItems
        {
            get
            {
                if (_newItems == null)
                {
                    // For actions other than Add, this getter returns an empty list that is
                    // created here on first read.
                    _newItems = new ArrayList(0);
                }
                return _newItems;
            }
        }

        public ICollection OldItems
        {
            get
            {
                if (_oldItems == null)
                {
                    _oldItems = new ArrayList(0);
                }
                return _oldItems;
            }
        }

        #endregion

        #region Methods

        private void AddItems(ICollection changedItems)
        {
            // Copies the items, so later changes to the caller's collection do not affect these
            // event args. With Add or Remove, a null collection makes the ArrayList constructor
            // throw.
            switch (Action)
            {
                case NotifyCollectionChangedAction.Add:
                    _newItems = new ArrayList(changedItems);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    _oldItems = new ArrayList(changedItems);
                    break;
            }
        }

        #endregion
    }
}
