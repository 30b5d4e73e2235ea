using System;
using Lorsatro.SELDATRA.API.Detection;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
  /// <summary>
  /// Représente un event provider pour la détection des consultations
  /// </summary>
  [Guid("8ba7b2b0-b8e0-473f-b1c6-2409a83a2917")]
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IDetectionEventProvider
  {
    /// <summary>
    /// Tester des événements
    /// </summary>
    [DispId(1)]
    IDetectionEventsTester Test {get; }
  }
}
