/*
 * Describes a market type to COM as a read-only Code and Designation pair, with French Description
 * attributes as their captions.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("d7098a5b-5369-4960-bb68-9f48130319ef")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [ComVisible(true)]
  public interface IMarketType {
    [DispId(1)]
    [Description("code du type de marché")]
    string Code {
      get;
    }

    [Description("désignation du type de marché")]
    [DispId(2)]
    string Designation {
      get;
    }
  }
}
