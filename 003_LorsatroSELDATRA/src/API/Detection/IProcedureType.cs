/*
 * Describes a procedure type to COM as a read-only Code and Designation pair, using the same
 * DispId 1 and 2 layout as IMarketType.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("b37b9697-99cc-4806-bb2c-412ffdfef735")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IProcedureType {
    [DispId(1)]
    [Description("code du type de marché")]
    string Code {
      get;
    }

    [DispId(2)]
    [Description("désignation du type de marché")]
    string Designation {
      get;
    }
  }
}
