/*
 * Describes a tender to COM through three read-only strings. Per their French descriptions, these
 * are the deal's reference, its label and its full label.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("740564ab-49f0-433f-a412-a4e5993f907e")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ITender {
    [Description("Référence de l'affaire")]
    [DispId(1)]
    string Reference {
      get;
    }

    [DispId(2)]
    [Description("Libellé de l'affaire")]
    string Subject {
      get;
    }

    [DispId(3)]
    [Description("Libellé complet de l'affaire")]
    string Caption {
      get;
    }
  }
}
