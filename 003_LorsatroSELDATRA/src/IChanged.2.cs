/*
 * Interface for objects that raise a Changed event with plain EventHandler arguments.
 */
using System;

namespace Lorsatro.SELDATRA
{
    public interface IChanged
    {
        event EventHandler Changed;
    }
}
