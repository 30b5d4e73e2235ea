/*
 * COM-visible list of strings backed by a List<string>. It exposes a count, indexed access and
 * enumeration through IStringCollection, and items are added through Add or the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;

namespace Lorsatro.SELDATRA.Reporting
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only IStringCollection, not a generated class
    /// interface.
    /// </summary>
    [Guid("dbdb82d6-1c79-4fd4-99a1-dd8fe011d1e3"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Pas besoin de comparer ce genre d'objets.")]
    public class StringCollection : IStringCollection
    {
        private readonly List<string> _innerList = new List<string>();
        public static StringCollection Empty;

        public StringCollection(IEnumerable<string> messages)
        {
            // A null sequence makes AddRange throw ArgumentNullException.
            _innerList.AddRange(messages);
        }

        internal StringCollection()
        {
        }

        public void Add(string value)
        {
            _innerList.Add(value);
        }

        /// <summary>
        /// This explicit implementation is reachable only through IStringCollection. An index
        /// outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        string IStringCollection.this[int index]
        {
            get { return _innerList[index]; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        public int Count
        {
            get { return _innerList.Count; }
        }
    }
}
