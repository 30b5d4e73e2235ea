/*
 * COM dispatch interface through which event sinks read a result and its kind; Result has DispId 1
 * and Type has DispId 1 + 1 = 2.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Alert.Detection.Services;
using Lorsatro.SELDATRA.Api;

namespace Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args
{
    [ComVisible(true)]
    [Guid("600ff0c6-00cf-4eb2-8f5c-84705a58aea9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IResultEventArgs
    {
        [DispId(InteropId.DISPID_PROPERTY)]
        object Result { get; set; }

        [DispId(InteropId.DISPID_PROPERTY + InteropId.DISPID_PROPERTY)]
        AlertType Type { get; set; }
    }
}
