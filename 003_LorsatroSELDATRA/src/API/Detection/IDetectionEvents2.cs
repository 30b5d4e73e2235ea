using System;
using Lorsatro.SELDATRA.API.Detection;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
  /// <summary>
  /// Fournit les événements principaux de l'API (version 2)
  /// </summary>
  [ComVisible(true)]
  [Guid("3ec5f34c-f53a-4400-a841-801a08b5e71b")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IDetectionEvents2
  {
    /// <summary>
    /// Levé lorsque le moteur de détection a terminé sa phase d'initialisation
    /// </summary>
    [DispId(128)]
    void EngineReady();

    /// <summary>
    /// Levé lors d'un appel à un service Zalvatro quand les informations d'identification du compte entreprise ou personnel sont requises
    /// </summary>
    [DispId(129)]
    void AccountDataRequired(AccountType accountType, ref string accountKey, [MarshalAs(UnmanagedType.IDispatch)] IAccountData accountData);

    /// <summary>
    /// Levé lorsque l'état du compte a été modifié
    /// </summary>
    [DispId(130)]
    void AccountStateChanged();

    /// <summary>
    /// Levé lors de la demande de nouveaux deals par l'utilisateur
    /// </summary>
    [DispId(131)]
    void UserRequestNewDeals();

    /// <summary>
    /// Levé lors de la demande de deals sélectionnés par l'utilisateur
    /// </summary>
    [DispId(132)]
    void UserRequestSelectedDeals();

    /// <summary>
    /// Levé lors de la demande de deals mis à jour par l'utilisateur
    /// </summary>
    [DispId(133)]
    void UserRequestUpdatedDeals();

    /// <summary>
    /// Levé lors de la demande de deals ayant un fichier DIE par l'utilisateur
    /// </summary>
    [DispId(134)]
    void UserRequestDealsWithAvailableDIE();

    /// <summary>
    /// Demande de validation à l'utilisateur
    /// </summary>
    [DispId(135)]
    void UserValidationRequired(ref string password, ref bool isValidated);
  }
}
