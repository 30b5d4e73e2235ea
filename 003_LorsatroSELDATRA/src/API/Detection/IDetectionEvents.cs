using System;
using Lorsatro.SELDATRA.API.Detection;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
  /// <summary>
  /// Représente les événements de la détection des consultations
  /// </summary>
  [Guid("23a7d2c4-050f-4b90-80b0-f5dd7119ad0c")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IDetectionEvents
  {
    /// <summary>
    /// Lancé lorsqu'un organisme lance une consultation dans les domaines de la livraison correspondants à vos préférences
    /// </summary>
    [DispId(1)]
    void OnNewDeals([MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

    /// <summary>
    /// Lancé lorsqu'une consultation à laquelle vous avez participé est mise à jour et que vous souhaitez en avoir connaissance
    /// </summary>
    [DispId(2)]
    void OnUpdatedDeals([MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

    /// <summary>
    /// Lancé lorsqu'une consultation à laquelle vous avez participé a besoin d'être mise à jour et qu'aucun autre message d'Updated Deal n'a été levé
    /// </summary>
    [DispId(3)]
    void OnDealsToLoad([MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

    /// <summary>
    /// Lancé lorsque Zalvatro envoi un message en réponse à un organisme
    /// </summary>
    [DispId(4)]
    void OnZalvatroMessages([MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

    /// <summary>
    /// Lancé lorsqu'une mise à jour est disponible
    /// </summary>
    [DispId(5)]
    void OnUpdateAvailable([MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);

    /// <summary>
    /// Lancé lorsqu'une exception est levée lors d'un appel à Zalvatro
    /// </summary>
    [DispId(6)]
    void OnError([MarshalAs(UnmanagedType.IDispatch)] IResultEventArgs rea);
  }
}
