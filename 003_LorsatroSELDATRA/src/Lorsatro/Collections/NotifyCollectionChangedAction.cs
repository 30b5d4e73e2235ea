/*
 * Kinds of collection change that are reported: an item added or an item removed.
 */
namespace Lorsatro.Collections
{
    public enum NotifyCollectionChangedAction
    {
        Add = 0,
        Remove = 1
    }
}
