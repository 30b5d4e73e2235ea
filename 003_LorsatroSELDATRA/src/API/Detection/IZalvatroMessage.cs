using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  /// <summary>
  /// Unlike IZalvatroAlert, every member has a setter, so COM clients can modify a message.
  /// </summary>
  [Guid("2bf4a787-2a10-427b-8dc3-8e861d2381ff")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IZalvatroMessage {
    [DispId(1)]
    string Content {
      get;
      set;
    }

    [DispId(2)]
    string Title {
      get;
      set;
    }

    [DispId(3)]
    string Url {
      get;
      set;
    }
  }
}
