/*
 * Exposes two read-only byte counts to COM as long values, so totals above the int range still
 * fit.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("015a840e-cfba-42d8-8f2f-72f13dc7d3ae")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDownloadProgressChangedEventArgs {
    [DispId(1)]
    long TotalBytes {
      get;
    }

    [DispId(2)]
    long DownloadedBytes {
      get;
    }
  }
}
