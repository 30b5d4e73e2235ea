/*
 * Holds a deal's Activity objects as a COM-visible collection exposed through IActivityCollection,
 * whose indexer and typed enumerator return the same items as IActivity. ToString renders them as
 * one delimited string of designations.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("6dd57da5-08a4-422f-bd50-cd902cc23483")]
    public class ActivityCollection : Collection<Activity>, IActivityCollection
    {
        /// <summary>
        /// Internal, so only this assembly, such as Deal, can create and fill it.
        /// </summary>
        internal ActivityCollection()
        {
        }

        public override string ToString() { return ToString(null); }

        public int FullCount
        {
            get { return Count; }
        }

        IActivity IActivityCollection.this[int index]
        {
            get { return this[index]; }
        }

        public string ToString(string separator)
        {
            if (string.IsNullOrEmpty(separator))
            {
                separator = ", ";
            }

            List<string> items = new List<string>();

            // OfType skips null entries, so nulls add nothing. Example: designations "Roads" and
            // "Water" with no separator give "Roads, Water"; an empty collection gives an empty
            // string.
            foreach (IActivity child in Items.OfType<IActivity>())
            {
                items.Add(child.Designation);
            }
            return string.Join(separator, items.ToArray());
        }

        IEnumerator<IActivity> IEnumerable<IActivity>.GetEnumerator()
        {
            return this.OfType<IActivity>().GetEnumerator();
        }
    }
}
