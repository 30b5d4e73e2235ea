namespace Lorsatro.Collections
{
	/// <summary>
	/// Represents the method that handles the CollectionChanged event.
	/// </summary>
	/// <param name="sender">The object that raised the event.</param>
	/// <param name="e">The data for the event.</param>
	public delegate void NotifyCollectionChangedEventHandler(
        object sender, 
        NotifyCollectionChangedEventArgs e);
}
