namespace Lorsatro.Collections
{
    /// <summary>
    /// Defines the methods that must be implemented in a Collection Class to notify when a 
    /// Collection changed.
    /// </summary>
	public interface INotifyCollectionChanged
	{
        #region Public events

        /// <summary>
        /// Occurs when the Collection changes.
        /// </summary>
        event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion
	}
}
