namespace Lorsatro.Collections
{
    /// <summary>
    /// Event arguments for collection changed notifications.
    /// </summary>
    public class CollectionChangedEventArgs
    {
        /// <summary>
        /// Storage for the <see cref="Item"></see> property.
        /// </summary>
        private object _item;

        /// <summary>
        /// Storage for the <see cref="Reason"></see> property.
        /// </summary>
        private CollectionChangeReason _reason;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionChangedEventArgs"/> class.
        /// </summary>
        public CollectionChangedEventArgs(CollectionChangeReason reason, object item)
        {
            // Item depends on Reason. It is the added or removed element, or the boxed int -1 for
            // CollectionCleared. Both setters are private, so the values never change after
            // construction.
            Reason = reason;
            Item = item;
        }

        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        public object Item
        {
            get
            {
                return _item;
            }
            private set
            {
                _item = value;
            }
        }

        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        /// <value>The reason.</value>
        public CollectionChangeReason Reason
        {
            get
            {
                return _reason;
            }
            private set
            {
                _reason = value;
            }
        }
    }
}
