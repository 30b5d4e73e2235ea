/*
 * Dispatch interface reporting a task's outcome: an ExecResult and a message text, with
 * runtime-assigned dispatch ids.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [Guid("5d675097-ff60-43a7-bf62-b0d047a4d713")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITaskResult
    {
        ExecResult Result { get; }
        string Message { get; }
    }
}
