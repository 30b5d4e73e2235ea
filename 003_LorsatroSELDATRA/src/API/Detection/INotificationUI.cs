/*
 * Two COM-callable methods, ShowMessages and ShowAlert, each return a bool to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("bd40d123-eb68-45d3-91eb-25cf6e02f4b0")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface INotificationUI {
    [DispId(128)]
    bool ShowMessages();

    [DispId(129)]
    bool ShowAlert();
  }
}
