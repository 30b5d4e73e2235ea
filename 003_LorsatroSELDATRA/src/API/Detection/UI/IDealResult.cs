/*
 * Pairs a read-only ExecResult with the selected IDeal. Three IDealUI list methods return it,
 * while ListUpdatedDeals returns a bare ExecResult.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection.UI {
  [Guid("73f675e7-dc1f-4f11-b909-c307f44ac420")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDealResult {
    [DispId(1)]
    [Description("Résultat")]
    ExecResult Result {
      get;
    }

    [DispId(2)]
    [Description("Affaire sélectionnée")]
    IDeal SelectedDeal {
      get;
    }
  }
}
