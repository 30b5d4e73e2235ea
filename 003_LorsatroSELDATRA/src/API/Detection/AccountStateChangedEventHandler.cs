using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente la méthode appelée lorsque l'état d'un compte change.
    /// </summary>
    [ComVisible(false)]
    public delegate void AccountStateChangedEventHandler(AccountType accountType, AccountStatus accountStatus);
}
