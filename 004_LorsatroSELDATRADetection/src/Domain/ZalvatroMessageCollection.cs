/*
 * A collection of messages that also implements the COM-facing interface. FullCount is simply the
 * number of messages held, and Empty is one shared instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// Messages of the ZALVATRO service addressed to the user.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("877c0efe-f966-44b6-a9ce-5e11b7b8502b")]
    public class ZalvatroMessageCollection : Collection<ZalvatroMessage>, IZalvatroMessageCollection
    {
        public static readonly ZalvatroMessageCollection Empty = new ZalvatroMessageCollection();

        public int FullCount => Count;

        IZalvatroMessage IZalvatroMessageCollection.this[int index] => this[index];

        IEnumerator<IZalvatroMessage> IEnumerable<IZalvatroMessage>.GetEnumerator()
        {
            // OfType converts each message to IZalvatroMessage for the interface's typed
            // enumerator; null entries are skipped, so enumeration can yield fewer items than
            // Count.
            return this.OfType<IZalvatroMessage>().GetEnumerator();
        }
    }
}
