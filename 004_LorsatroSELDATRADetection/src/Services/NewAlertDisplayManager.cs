/*
 * Routes alerts, service messages and update notices to an IAlertManager resolved in the
 * constructor. It also forwards the user requests raised by that manager to the detection engine.
 * NotifyAlert picks the display method from the account type. It drops the alert with a warning
 * when the account's type is undefined or the account is not created.
 */
using System;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.UI;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.Detection.Services
{
    public class NewAlertDisplayManager
    {
        private readonly IAlertManager _alertManager;
        private readonly ExecContext _context;

        public NewAlertDisplayManager(ExecContext context)
        {
            Log.Default.Debug("Creating [NewAlertDisplayManager]");
            _context = context;
            _alertManager = Resolver.Resolve<IAlertManager>();
            // The handler reads _context, so _context is assigned before this subscription.
            _alertManager.UserRequestAction += AlertManagerOnUserRequestAction;
        }

        public bool DisplayAlerts { get; set; }

        public void NotifyAlert(IAccount account, IZalvatroAlert alert)
        {
            // For example, an account of type Full with status NotCreated is rejected here, even
            // though its type is defined.
            if (account.Type == AccountType.Undefined || account.Status == AccountStatus.NotCreated)
            {
                Log.Default.Warning("Cannot show alert because account is undefined");
                return;
            }
            // Account types other than Starter, Trial and Full fall through without showing
            // anything or logging.
            switch (account.Type)
            {
                case AccountType.Starter:
                    _alertManager.ShowStarterAlert(alert);
                    break;
                case AccountType.Trial:
                    _alertManager.ShowTrialAlert(alert);
                    break;
                case AccountType.Full:
                    _alertManager.ShowFullAlert(alert);
                    break;
            }
        }

        public void NotifyZalvatroMessage(IZalvatroMessage message)
        {
            _alertManager.ShowZalvatroMessage(message);
        }

        public void NotifyUpdateIsAvailable()
        {
            _alertManager.ShowAvailableUpdate();
        }

        private void AlertManagerOnUserRequestAction(object sender, UserRequestEventArgs args)
        {
            // Runs on whatever thread the alert manager raises UserRequestAction from.
            _context.DetectionEngine.Events.ProcessUserRequest(args.Request);
        }
    }
}
