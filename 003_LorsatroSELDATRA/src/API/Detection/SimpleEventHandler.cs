/*
 * A parameterless void delegate, hidden from COM, for events that carry no data.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    [ComVisible(false)]
    public delegate void SimpleEventHandler();
}
