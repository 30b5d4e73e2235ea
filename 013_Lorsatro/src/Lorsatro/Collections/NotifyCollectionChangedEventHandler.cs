/*
 * Signature for collection-change handlers, receiving the sender and the change arguments.
 */
namespace Lorsatro.Collections
{
    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
