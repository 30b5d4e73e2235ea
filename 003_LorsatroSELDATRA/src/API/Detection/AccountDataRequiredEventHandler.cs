using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente la méthode appelée lorsque des données de compte sont requises.
    /// </summary>
    [ComVisible(false)]
    public delegate void AccountDataRequiredEventHandler(AccountType accountType, ref string accountKey, IAccountData accountData);
}
