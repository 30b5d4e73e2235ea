/*
 * Runs a delegate; the generic overload also takes the value to return on error.
 */
namespace Lorsatro.SELDATRA.Infrastructure
{
    using System;

    internal interface ISafeInvoker
    {
        void SafeInvoke(Action process);
        T SafeInvoke<T>(Func<T> process, T valueIfError);
    }
}
