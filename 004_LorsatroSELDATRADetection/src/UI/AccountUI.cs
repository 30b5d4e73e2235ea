/*
 * Runs a trial account activation requested from the user interface inside a safe invoker whose
 * fallback is Failed. It first asks the account whether activation is possible. It then shows the
 * activation view when the global setting allows it, or otherwise activates directly.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;
using Lorsatro.SELDATRA.Infrastructure;
using Resolver = Lorsatro.SELDATRA.Resolver;

#pragma warning disable 1591
#pragma warning disable 0618

namespace Lorsatro.SELDATRA.Detection.UI
{
    [ComVisible(true)]
    [Guid("521b5fed-e96c-4fd3-a2c3-b53399e5559a")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AccountUI : IAccountUI
    {
        private readonly ExecContext _context;
        private readonly ISafeInvoker _invoker;

        internal AccountUI(ExecContext context, ISafeInvoker invoker)
        {
            _context = context.NotNull();
            _invoker = invoker.NotNull();
        }

        ExecResult IAccountUI.ActivateTrialAccount()
        {
            return _invoker.SafeInvoke(
                
                    () =>
                    {
                        var account = this._context.DetectionEngine.Account;
                        bool isAlreadyActivated = false;
                        // An account already active as Trial counts as Completed. Any other
                        // refusal is Failed, and the account has already notified the error
                        // manager of the reason.
                        if (!account.CanActivateTrialAccount(ref isAlreadyActivated))
                        {
                            return isAlreadyActivated ? ExecResult.Completed : ExecResult.Failed;
                        }

                        bool allowAccountActivationUI =
                            this._context.DetectionEngine.GlobalSettings.AllowAccountActivationUI;
                        if (allowAccountActivationUI)
                        {
                            // The view's Display result becomes the call's result; the account's
                            // own activation is not run on this path.
                            var view = Resolver.Resolve<Lorsatro.SELDATRA.UI.IActivateTrialAccountView>();
                            return view.Display();
                        }

                        return account.ActivateTrialAccount() ? ExecResult.Completed : ExecResult.Failed;
                    },
                ExecResult.Failed);
        }
    }
}
