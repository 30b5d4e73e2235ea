/*
 * An enumerable, COM-visible collection of ITerritory that offers an indexer, a count and a
 * ToString overload that joins territory names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("7191cf2b-c3ee-4222-b481-b2f196996f5b")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ITerritoryCollection : IEnumerable<ITerritory> {
    /// <summary>
    /// This member is obsolete and has the same description as Count. C# callers get a compiler
    /// warning that points them to Count, while DispId 1 still reaches it by late binding.
    /// </summary>
    [Obsolete("Utiliser la propriété Count")]
    [DispId(1)]
    [Description("Récupère le nombre d'élément de la collection")]
    int FullCount {
      get;
    }

    [Description("Récupère le ITerritory à l'index spécifié.")]
    [DispId(2)]
    ITerritory this[int index] {
      get;
    }

    [DispId(3)]
    [Description("Récupère le nombre d'élément de la collection")]
    int Count {
      get;
    }

    [Description("Renvoie les noms des territoires séparés par le séparateur spécifié.")]
    [DispId(128)]
    string ToString(string separator);
  }
}
