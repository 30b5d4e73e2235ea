/*
 * Four settable bool switches for COM clients, exposed through IDealUI.Options. They are named for
 * selecting, importing and deleting deals and for marking updated deals as read.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection.UI {
  [Guid("a1241010-3e0a-4098-aa81-e1c7c21708fc")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDealUIOptions {
    [DispId(1)]
    bool CanSelectDeal {
      get; set;
    }

    [DispId(2)]
    bool CanImportDeal {
      get; set;
    }

    [DispId(3)]
    bool CanDeleteDeal {
      get; set;
    }

    [DispId(4)]
    bool CanMarkUpdatedDealAsRead {
      get; set;
    }
  }
}
