using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  /// <summary>
  /// Both members are settable through COM, and they are independent properties, so changing one
  /// does not update the other.
  /// </summary>
  [Guid("dc15d625-3be9-41a7-b793-1f9ca2bbd64e")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ISearchResult {
    /// <summary>
    /// Gets or sets the value indicating the deals count available to the search profils.
    /// </summary>
    [Description("Répresente le nombres d'élément correspondant au profils de recherche")]
    [DispId(1)]
    int Count {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the resource url containing the deals.
    /// </summary>
    [DispId(2)]
    [Description("L'url ou les resultats sont accessibles.")]
    string Url {
      get;
      set;
    }
  }
}
