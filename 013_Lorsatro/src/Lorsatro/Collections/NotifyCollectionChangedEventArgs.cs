/*
 * Carries what kind of change hit a collection, and the items it touched, to event handlers. Each
 * constructor sets the action first and then files the items by it: Add fills the new-items list,
 * Remove fills the old-items list, and other actions keep nothing. Unfilled lists read back as
 * empty rather than null.
 */
using System;
using System.Collections;

namespace Lorsatro.Collections
{
	public class NotifyCollectionChangedEventArgs : EventArgs
    {

        private NotifyCollectionChangedAction _action;
        private ICollection                   _newItems;
        private ICollection                   _oldItems;

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem)
        {
            // Must come before AddItems, because AddItems switches on Action; swapped, it would
            // read the unset default.
            Action = action;
            // A single item, even null, becomes a one-element list.
            AddItems(new ArrayList(1) { changedItem });
        }

        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, ICollection changedItems)
        {
            Action = action;
            AddItems(changedItems);
        }

        public NotifyCollectionChangedAction Action
        {
            get => _action;
            private set => _action = value;
        }

        public ICollection NewItems
        {
            get
            {
                // Created on first read, so a handler reading OldItems after an Add gets an empty
                // list, not null.
                if (_newItems == null)
                {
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

        private void AddItems(ICollection changedItems)
        {
            switch (Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Copies the items, so later changes to the caller's collection do not show
                    // here.
                    _newItems = new ArrayList(changedItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    _oldItems = new ArrayList(changedItems);
                    break;
            }
        }
    }
}
