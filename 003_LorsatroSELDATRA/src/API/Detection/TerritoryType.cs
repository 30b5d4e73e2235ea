/*
 * A COM-visible enum that tells a Departement (value 0) from a Township (value 1).
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("cf896fed-b283-439d-abc0-6c501faa83b3")]
  [ComVisible(true)]
  public enum TerritoryType {
    [DispId(1)]
    Departement,

    [DispId(2)]
    Township
  }
}
