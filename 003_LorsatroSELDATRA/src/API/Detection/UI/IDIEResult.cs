/*
 * Pairs a read-only ExecResult with the selected IDIE. This is what IDealUI.DownloadDIE returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection.UI {
  [Guid("250f3b59-e483-4be4-a079-13a1b34b20f4")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDIEResult {
    [DispId(1)]
    ExecResult Result {
      get;
    }

    [DispId(2)]
    IDIE SelectedDIE {
      get;
    }
  }
}
