using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("59b6a2a2-0ab8-4601-9399-05b44ab299cd")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IZalvatroCredentials {
    /// <summary>
    /// Per its description, Domain holds the ZALVATRO account. All three values are read-only here.
    /// </summary>
    [DispId(1)]
    [Description("Compte ZALVATRO.")]
    string Domain {
      get;
    }

    [Description("Identifiant utilisateur ZALVATRO.")]
    [DispId(2)]
    string UserId {
      get;
    }

    [DispId(3)]
    [Description("Mot de passe ZALVATRO.")]
    string Password {
      get;
    }
  }
}
