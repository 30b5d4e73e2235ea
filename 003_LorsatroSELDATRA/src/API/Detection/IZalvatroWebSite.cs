/*
 * Gives COM clients web page addresses. Three fixed URLs are properties, and four methods return a
 * URL for an int dealId. GetDCEDisplayPageUrl also takes a fileType string, and the last two
 * methods take no argument.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("4c5961e0-25cf-48e9-a645-74f7d67762ad")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IZalvatroWebSite {
    [DispId(1)]
    string HomePageUrl {
      get;
    }

    [DispId(2)]
    string SupportPageUrl {
      get;
    }

    [DispId(3)]
    string AlertSubscriptionPageUrl {
      get;
    }

    [DispId(128)]
    string GetDIEPageUrl(int dealId);

    [DispId(129)]
    string GetDealPageUrl(int dealId);

    [DispId(130)]
    string GetDCEFilePageUrl(int dealId);

    [DispId(131)]
    string GetDCEDisplayPageUrl(int dealId, string fileType);

    [DispId(132)]
    string GetFullAccountActivationPageUrl();

    [DispId(133)]
    string GetLinkEditorPartnership(); 
  }
}
