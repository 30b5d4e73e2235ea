/*
 * COM-visible delegate type for the result events, which receive the arguments without a sender.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Alert.Api
{
    [ComVisible(true), Guid("8506cd28-4910-4e51-b6cf-7b30c3b4d1f3")]
    public delegate void ResultHandler(
        Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args.IResultEventArgs rea);

}
