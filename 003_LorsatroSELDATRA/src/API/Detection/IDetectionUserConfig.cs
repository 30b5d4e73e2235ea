using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  /// <summary>
  /// Properties take DispIds from 1 and methods from 128; new members should keep to the same
  /// split.
  /// </summary>
  [Guid("8915e454-fba0-45b9-8b29-4c8c398288f2")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDetectionUserConfig {
    [DispId(1)]
    string ZalvatroAccount { get; set; }

    [DispId(2)]
    string ZalvatroUserId { get; set; }

    [DispId(3)]
    string ZalvatroPassword { get; set; }

    /// <summary>
    /// Get-only: proxy values are changed on the returned object, which has its own Save.
    /// </summary>
    [DispId(4)]
    IProxySettings ProxySettings { get; }

    [DispId(5)]
    AlertFrequency AlertFrequency { get; set; }

    [DispId(6)]
    bool DisplayAlerts { get; set; }

    [DispId(7)]
    string DefaultStorageFolder { get; set; }

    /// <summary>
    /// Gets or sets the entreprise key.
    /// </summary>
    /// <returns>A <see cref="System.String"/> indicating the company key.</returns>
    [DispId(8)]
    string AccountKey { get; set; }

    /// <summary>
    /// Save user cofiguration.
    /// </summary>
    [DispId(128)]
    void Save();
  }
}
