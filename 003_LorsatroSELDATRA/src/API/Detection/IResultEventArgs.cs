/*
 * Carries a settable Result typed as object together with an AlertType, so callers must test
 * Result's runtime type.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("600ff0c6-00cf-4eb2-8f5c-84705a58aea9")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IResultEventArgs {
    [DispId(1)]
    object Result { get; set; }

    [DispId(2)]
    AlertType Type { get; set; }
  }
}
