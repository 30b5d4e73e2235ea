/*
 * Holds work items as ComWorkItemBase in a Collection<T> and also serves COM callers through
 * IWorkItemCollection, whose ICollection<IWorkItem> members are explicit and forward to the typed
 * Collection<T> methods.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComWorkItemCollection : Collection<ComWorkItemBase>, IWorkItemCollection
    {
        public ComWorkItemCollection()
        {
        }

        /// <summary>
        /// Adds the items one by one in enumeration order; duplicates are kept.
        /// </summary>
        public ComWorkItemCollection(IEnumerable<ComWorkItemBase> items)
        {
            foreach (ComWorkItemBase item in items)
                Add(item);
        }

        IWorkItem IWorkItemCollection.this[int index]
        {
            get { return this[index]; }
        }

        bool ICollection<IWorkItem>.IsReadOnly
        {
            get { return false; }
        }

        void ICollection<IWorkItem>.Add(IWorkItem item)
        {
            // Goes through Enforce.Is<ComWorkItemBase> because the typed Add accepts only
            // ComWorkItemBase.
            Add(Enforce.Is<ComWorkItemBase>(item));
        }

        bool ICollection<IWorkItem>.Contains(IWorkItem item)
        {
            // An item of another type becomes null, so it counts as contained only if the
            // collection holds a null; Remove below works the same way.
            return Contains(item as ComWorkItemBase);
        }

        void ICollection<IWorkItem>.CopyTo(IWorkItem[] array, int arrayIndex)
        {
            foreach (ComWorkItemBase item in this)
                array[arrayIndex++] = item;
        }

        bool ICollection<IWorkItem>.Remove(IWorkItem item)
        {
            return Remove(item as ComWorkItemBase);
        }

        IEnumerator<IWorkItem> IEnumerable<IWorkItem>.GetEnumerator()
        {
            foreach (ComWorkItemBase item in this)
                yield return item;
        }
    }
}
