/*
 * An enumerable, COM-visible collection of IZalvatroMessage that
 * INotificationService.RetrieveMessages returns, read by index or sized by Count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("36bc6a5f-740d-4dfe-b2c0-a155648145fa")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IZalvatroMessageCollection : IEnumerable<IZalvatroMessage> {
    /// <summary>
    /// This duplicate of Count is obsolete but keeps DispId 1. Using it from C# raises a compiler
    /// warning, and its Description repeats the same advice.
    /// </summary>
    [Description("Utiliser la propriété Count")]
    [Obsolete("Utiliser la propriété Count")]
    [DispId(1)]
    int FullCount {
      get;
    }

    [DispId(2)]
    [Description("Obtient l'élément IZalvatroMessage situé à l'index spécifié.")]
    IZalvatroMessage this[int index] {
      get;
    }

    [Description("Obtient le nombre d'éléments contenus dans la collection.")]
    [DispId(3)]
    int Count {
      get;
    }
  }
}
