/*
 * Carries an error's message and stack trace to COM callers as two read-only strings.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("cd2da701-d5dc-490c-b84f-a4a5eb845371")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IError
    {
        [DispId(1)]
        string Message { get; }

        [DispId(2)]
        string StackTrace { get; }
    }
}
