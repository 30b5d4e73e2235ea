/*
 * Read-only alert content for COM, as handed back by RetrieveAlert. It has a Title, Content and
 * HelpUrl, plus three int counts for new deals, updated deals and available DIE.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("ffc4247d-2706-4850-9d13-d641019899a8")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IZalvatroAlert {
    [DispId(1)]
    string Title {
      get;
    }

    [DispId(2)]
    string Content {
      get;
    }

    [DispId(3)]
    int NbNewDeals {
      get;
    }

    [DispId(4)]
    int NbUpdatedDeals {
      get;
    }

    [DispId(5)]
    int NbAvailableDIE {
      get;
    }

    [DispId(6)]
    string HelpUrl {
      get;
    }
  }
}
