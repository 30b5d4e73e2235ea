/*
 * Declares a COM dual interface of seven methods, each named Raise plus an event name and each
 * taking an int delay. DispIds run from 128 to 134 in declaration order, and COM clients that bind
 * by DispId rely on this numbering.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.Win32;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("cfd41425-28e3-4960-8912-0c29be7df9bd")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDetectionEventsTester {
    [DispId(128)]
    void RaiseEngineReady(int delay);

    /// <summary>
    /// Only this method also takes an AccountType, ahead of delay.
    /// </summary>
    [DispId(129)]
    void RaiseAccountDataRequired(AccountType accountType, int delay);

    [DispId(130)]
    void RaiseAccountStateChanged(int delay);

    [DispId(131)]
    void RaiseUserRequestNewDeals(int delay);

    [DispId(132)]
    void RaiseUserRequestSelectedDeals(int delay);

    [DispId(133)]
    void RaiseUserRequestUpdatedDeals(int delay);

    [DispId(134)]
    void RaiseUserRequestDealsWithAvailableDIE(int delay);
  }
}
