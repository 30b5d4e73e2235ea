namespace Lorsatro.Collections
{
    /// <summary>
    /// Describes the action that caused a CollectionChanged event.
    /// </summary>
    /// <see href="http://msdn.microsoft.com/en-us/library/system.collections.specialized.notifycollectionchangedaction(v=VS.100).aspx"/>
    public enum NotifyCollectionChangedAction
    {
      /// <summary>
      /// An item was added to the collection.
      /// </summary>
      Add,
      /// <summary>
      /// An item was removed from the collection.
      /// </summary>
      Remove
    }

}
