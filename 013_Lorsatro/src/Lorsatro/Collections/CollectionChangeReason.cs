namespace Lorsatro.Collections
{
    /// <summary>
    /// Reason for a collection change, including a full reset.
    /// </summary>
    public enum CollectionChangeReason
    {
        /// <summary>
        /// The collection has been cleared / reset.
        /// </summary>
        CollectionCleared,
        /// <summary>
        /// An item has been added.
        /// </summary>
        ItemAdded,
        /// <summary>
        /// An item has been removed
        /// </summary>
        ItemRemoved,
    }
}
