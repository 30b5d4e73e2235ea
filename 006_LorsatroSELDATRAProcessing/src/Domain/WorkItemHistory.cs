/*
 * Records the edits made to a work item as a list of entries, each naming the change source, the
 * action, the field and the old and new values as text. Entries are appended in call order and
 * read back in that order through the enumerator.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    public enum HistoryActionType
    {
        Update
    }

    public enum WorkItemFieldType
    {
        Designation,
        PriceNumber,
        Quantity,
        Unit,
        UnitPrice,
        ItemType
    }

    /// <summary>
    /// One change of a work item's field, by a format rule or an editor (the source).
    /// </summary>
    public class WorkItemHistoryEntry
    {
        public string SourceName { get; set; }
        public HistoryActionType Action { get; set; }
        public WorkItemFieldType FieldType { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }

    /// <summary>
    /// The changes of one work item, oldest first.
    /// </summary>
    public class WorkItemHistory : IEnumerable<WorkItemHistoryEntry>
    {
        private readonly List<WorkItemHistoryEntry> _entries = new List<WorkItemHistoryEntry>();

        public void Add(string sourceName, HistoryActionType action, WorkItemFieldType fieldType, string oldValue, string newValue)
        {
            _entries.Add(new WorkItemHistoryEntry
                {
                    SourceName = sourceName, Action = action, FieldType = fieldType, OldValue = oldValue, NewValue = newValue
                });
        }

        /// <summary>
        /// The clone gets its own list but shares the entry objects, whose properties are settable,
        /// so changing an entry through one history shows in the other; adding entries to either
        /// does not.
        /// </summary>
        public WorkItemHistory Clone()
        {
            var clone = new WorkItemHistory();
            clone._entries.AddRange(_entries);
            return clone;
        }

        public IEnumerator<WorkItemHistoryEntry> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
