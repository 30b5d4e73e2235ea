/*
 * Lets COM clients fetch notifications. RetrieveAlert returns one IZalvatroAlert and
 * RetrieveMessages returns an IZalvatroMessageCollection, at DispIds 128 and 129.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("69629dc5-4017-49fa-8688-30ccc92d9088")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface INotificationService {
    [DispId(128)]
    IZalvatroAlert RetrieveAlert();

    [DispId(129)]
    IZalvatroMessageCollection RetrieveMessages();
  }
}
