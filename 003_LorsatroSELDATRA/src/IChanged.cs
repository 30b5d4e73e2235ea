/*
 * Contract for objects that raise a Changed event when their state changes.
 */
using System;

namespace Lorsatro.SELDATRA
{
    public interface IChanged
    {
        event EventHandler Changed;
    }
}
