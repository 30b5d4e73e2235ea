/*
 * Its single COM method, per its French description, shows an account activation window and
 * reports the outcome as an ExecResult.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection.UI {
  [Guid("8a91ed49-620c-4314-b5c4-e9db87eba1ff")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAccountUI {
    [Description("Affiche la fenêtre d'activation du compte suggestif.")]
    [DispId(128)]
    ExecResult ActivateTrialAccount();
  }
}
