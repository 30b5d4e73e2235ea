/*
 * Proxy configuration for COM clients. ConfigType holds a ProxyMethod (AutoDetect, PACFile or
 * Manual), and it sits beside a settable PAC file address, proxy address, port, login and
 * password. Save, at DispId 128, is the only method.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("f0961e06-04bb-4796-9eef-a71aba2b6696")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IProxySettings {
    [DispId(1)]
    ProxyMethod ConfigType { get; set; }

    [DispId(2)]
    string PACFileAddress { get; set; }

    [DispId(3)]
    string ProxyAddress { get; set; }

    [DispId(4)]
    int ProxyPort { get; set; }

    [DispId(5)]
    string ProxyLogin { get; set; }

    [DispId(6)]
    string ProxyPassword { get; set; }

    [DispId(128)]
    void Save();
  }
}
