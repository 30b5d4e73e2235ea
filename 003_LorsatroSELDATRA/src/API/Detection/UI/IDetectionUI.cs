/*
 * Entry point to the detection user interface for COM. Deals, Notifications and Account hand out
 * the grouped UIs, and the methods at DispIds 128 to 131 show windows directly.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection.UI {
  [Guid("428ca8f9-bb3d-40c5-8c3f-f3c8bf25b5be")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDetectionUI {
    [Description("Interfaces utilisateur associées aux affaires")]
    [DispId(1)]
    IDealUI Deals {
      get;
    }
    
    [Description("Interfaces utilisateur associées aux notifications")]
    [DispId(2)]
    INotificationUI Notifications {
      get;
    }

    [DispId(3)]
    IAccountUI Account {
      get;
    }

    /// <summary>
    /// Obsolete, so C# calls draw a compiler warning. Its message points callers to
    /// Deals.ImportDeal().
    /// </summary>
    [Obsolete("Utiliser la méthode Deals.ImportDeal()")]
    [DispId(128)]
    IDealCollection ShowDealImporter(bool allowMultiple);

    [DispId(129)]
    void ShowUserSettings();

    [DispId(130)]
    void ShowProxySettings();

    /// <summary>
    /// Obsolete, and its message points to Notifications.ShowAlert(). That method returns a bool,
    /// whereas this one returns nothing.
    /// </summary>
    [Obsolete("Utiliser la méthode Notifications.ShowAlert()")]
    [DispId(131)]
    void ShowNewAndUpdatedDeals();
  }
}
