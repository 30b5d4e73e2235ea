/*
 * Describes a territory to COM by read-only Designation (DispId 1), Code (2) and Type (3). Type
 * distinguishes a Departement from a Township.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("ae7a746e-33f3-4a35-ad3f-5d01ae04a11c")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ITerritory {
    [DispId(1)]
    [Description("Nom du territoire")]
    string Designation {
      get;
    }

    [Description("Code du territoire")]
    [DispId(2)]
    string Code {
      get;
    }

    [DispId(3)]
    [Description("Type de territoire.")]
    TerritoryType Type {
      get;
    }
  }
}
