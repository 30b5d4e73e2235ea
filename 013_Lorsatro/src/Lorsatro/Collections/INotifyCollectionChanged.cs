/*
 * Declares the event a collection raises when its contents change.
 */
namespace Lorsatro.Collections
{
    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
