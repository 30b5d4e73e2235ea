/*
 * Exposes to COM, through a dual interface, a read-only ProjectPath and an ExecResult Status for a
 * completed download.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("f5d3291a-6c6e-47e9-a260-8de622b82eb6")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDownloadCompletedEventArgs {
    [DispId(1)]
    string ProjectPath {
      get;
    }

    [DispId(2)]
    ExecResult Status {
      get;
    }
  }
}
