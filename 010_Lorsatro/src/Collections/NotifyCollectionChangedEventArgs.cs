/*
 * Builds the data for a collection-change event. Each constructor copies the given items into a
 * new list, stored as the new or old items depending on the action. The other list is created
 * empty when first read, so NewItems and OldItems never return null.
 */
namespace Lorsatro.Collections
{
	using System;
	using System.Collections;

	/// <summary>
	/// Provides data for the CollectionChanged event.
	/// </summary>
	public class NotifyCollectionChangedEventArgs : EventArgs
	{
        #region Private members

        private ICollection _newItems;

        private ICollection _oldItems;

        #endregion

        #region Contructors

        public NotifyCollectionChangedEventArgs(
            NotifyCollectionChangedAction action, 
            ICollection changedItems)
		{
            this.Action = action;
            this.AddItems(changedItems);
		}

        public NotifyCollectionChangedEventArgs(
            NotifyCollectionChangedAction action, 
            object changedItem)
		{
            this.Action = action;
            // Wraps the single item in a one-element list so it follows the same path as the
            // collection constructor; a null item gives a list holding one null.
            ArrayList wrapperCollection = new ArrayList(1);
            wrapperCollection.Add(changedItem);

            this.AddItems(wrapperCollection);
		}

        #endregion

        #region Public properties

        public NotifyCollectionChangedAction Action { get; private set; }

        public ICollection NewItems
        {
            get
            {
                // Reached when Action is Remove, so readers get an empty list rather than null.
                if (this._newItems == null)
                {
                    this._newItems = new ArrayList(0);
                }

                return this._newItems;
            }
        }

        public ICollection OldItems
        {
            get
            {
                if (this._oldItems == null)
                {
                    this._oldItems = new ArrayList(0);
                }

                return this._oldItems;
            }
        }

        #endregion

        #region Private methods

        private void AddItems(ICollection changedItems)
        {
            switch (this.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Copying means later changes to the caller's collection leave the event data
                    // unchanged; a null collection makes the ArrayList constructor throw.
                    this._newItems = new ArrayList(changedItems);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    this._oldItems = new ArrayList(changedItems);
                    break;
            }
        }

        #endregion
	}
}
