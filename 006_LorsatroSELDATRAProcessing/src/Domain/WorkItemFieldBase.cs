using System;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// A cell of a work item: its value as read from the tender (Original) and as changed by the
    /// format rules and editors (Current).
    /// </summary>
    public abstract class WorkItemFieldBase<T> where T : class, ICloneable
    {
        protected WorkItemFieldBase(T value)
        {
            Current = value;
            Original = (T)value.Clone();
        }

        protected WorkItemFieldBase(WorkItemFieldBase<T> source)
        {
            Current = (T)source.Current.Clone();
            Original = (T)source.Original.Clone();
        }

        public T Current { get; private set; }

        public T Original { get; private set; }

        public bool IsModified
        {
            get { return !Current.Equals(Original); }
        }
    }
}
