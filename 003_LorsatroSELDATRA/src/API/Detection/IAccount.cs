using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Dual interface: clients may bind by vtable or by dispatch id, so member order and DispIds
    /// must stay fixed once published. Properties use ids from 1 and actions use ids from 128,
    /// matching InteropId.
    /// </summary>
    [Guid("5cc64ee1-9c83-48cf-a772-e07c0dfb948a"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAccount
    {
        /// <summary>
        /// Clé du compte.
        /// </summary>
        [DispId(1), Description("Clé du compte.")]
        string Key
        {
            // All account properties are read-only; the state changes only through the action
            // methods below.
            get;
        }

        /// <summary>
        /// Données du compte.
        /// </summary>
        [DispId(2), Description("Données du compte.")]
        IAccountData Data
        {
            get;
        }

        /// <summary>
        /// Retourne le type de compte.
        /// </summary>
        [DispId(3), Description("Type de compte.")]
        AccountType Type
        {
            get;
        }

        /// <summary>
        /// Retourne le statut du compte.
        /// </summary>
        [DispId(4), Description("Statut du compte.")]
        AccountStatus Status
        {
            get;
        }

        /// <summary>
        /// Données d'identification du compte aux services ZALVATRO.
        /// </summary>
        [DispId(5), Description("Données d'identification du compte aux services ZALVATRO.")]
        IZalvatroCredentials Credentials
        {
            get;
        }

        /// <summary>
        /// Données liées au compte découverte.
        /// </summary>
        [DispId(6), Description("Données d'identification du compte aux services ZALVATRO.")]
        ITrialAccountState Trial
        {
            get;
        }

        /// <summary>
        /// Indique si la clé de compte est un compte découverte et si il encore valide.
        /// </summary>
        /// <param name="isActivated">Si false la clé de compte n'a jamais été utilisé</param>
        /// <returns>False si la la clé de compte est invalide ou différente d'un compte découverte</returns>
        [DispId(7)]
        bool CanActivateTrialAccount(ref bool isActivated);

        #region Actions

        /// <summary>
        /// Active le compte Suggestif.
        /// </summary>
        [DispId(128), Description("Active le compte Suggestif.")]
        bool ActivateStarterAccount(string accountKey);

        /// <summary>
        /// Active le compte Découverte.
        /// </summary>
        [DispId(129), Description("Active le compte Découverte.")]
        bool ActivateTrialAccount();

        /// <summary>
        /// Fournit les données de connexion d'un compte client ZALVATRO.
        /// </summary>
        [DispId(130), Description("Fournit les données de connexion d'un compte client ZALVATRO.")]
        bool SetFullAccountCredentials(string domain, string userId, string password);

        /// <summary>
        /// Last action id in use; a new action would take 132 to keep the action range contiguous.
        /// </summary>
        [DispId(131)]
        bool DisableAccount();

        #endregion
    }
}
