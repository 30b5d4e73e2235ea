using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// Deal summaries returned by the list and search calls. FullCount is the count the server
    /// reports (given to the constructor); without one it is the number of summaries held.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("0b7f5a52-6f43-4d7e-9a8c-3f5d2e1c9b41")]
    public class DealSummaryCollection : Collection<DealSummary>, IDealSummaryCollection
    {
        public static readonly DealSummaryCollection Empty = new DealSummaryCollection();

        private readonly int? _fullCount;

        internal DealSummaryCollection() { }

        internal DealSummaryCollection(int fullCount)
        {
            _fullCount = fullCount;
        }

        public int FullCount => _fullCount ?? Count;

        IDealSummary IDealSummaryCollection.this[int index] => this[index];

        IEnumerator<IDealSummary> IEnumerable<IDealSummary>.GetEnumerator()
        {
            return this.OfType<IDealSummary>().GetEnumerator();
        }
    }
}
