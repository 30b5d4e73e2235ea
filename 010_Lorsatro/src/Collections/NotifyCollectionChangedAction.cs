namespace Lorsatro.Collections
{
	/// <summary>
	/// Describes the action that caused a CollectionChanged event.
	/// </summary>
	public enum NotifyCollectionChangedAction
    {
        /// <summary>
        /// The item is the new value of the changed item.
        /// </summary>
        Add,

        /// <summary>
        /// The item is the old value of the changed item.
        /// </summary>
        Remove
	}
}
