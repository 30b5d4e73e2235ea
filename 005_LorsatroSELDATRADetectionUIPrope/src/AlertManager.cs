using System;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Detection.UI
{
    /// <summary>
    /// The alert pop-ups of the detection (IAlertManager): the day's alert for the account's type, the
    /// ZALVATRO messages and the available update. A click on a pop-up asks the engine for what it offers
    /// (UserRequestAction): the deal lists, the message's page or the trial activation.
    /// </summary>
    public class AlertManager : IAlertManager
    {
        private readonly AlertControl _alerts = new AlertControl { AllowHtmlText = true };

        public AlertManager()
        {
            _alerts.AlertClick += (s, e) =>
            {
                var request = e.Info.Tag as UserRequest;
                if (request != null && UserRequestAction != null)
                    UserRequestAction(this, new UserRequestEventArgs(request));
            };
        }

        public event UserRequestEventHandler UserRequestAction;

        public void ShowStarterAlert(IZalvatroAlert alert)
        {
            Show(alert.Title, alert.Content + "<br>Activez votre compte découverte pour consulter les affaires.",
                new UserRequest(UserRequestType.ActivateTrialAccount));
        }

        public void ShowTrialAlert(IZalvatroAlert alert)
        {
            Show(alert.Title, alert.Content + "<br>" + Count(alert.NbNewDeals, "nouvelle affaire", "nouvelles affaires"),
                new UserRequest(UserRequestType.ListNewDeals));
        }

        public void ShowFullAlert(IZalvatroAlert alert)
        {
            Show(alert.Title, alert.Content + "<br>" + Count(alert.NbNewDeals, "nouvelle affaire", "nouvelles affaires")
                + "<br>" + Count(alert.NbUpdatedDeals, "affaire modifiée", "affaires modifiées")
                + "<br>" + Count(alert.NbAvailableDIE, "DIE disponible", "DIE disponibles"),
                new UserRequest(alert.NbNewDeals > 0 || alert.NbUpdatedDeals + alert.NbAvailableDIE == 0 ? UserRequestType.ListNewDeals
                    : alert.NbUpdatedDeals > 0 ? UserRequestType.ListUpdatedDeals : UserRequestType.ListDealsWithAvailableDIE));
        }

        public void ShowZalvatroMessage(IZalvatroMessage message)
        {
            Show(message.Title, message.Content, new UserRequest(UserRequestType.ZalvatroMessage, message.Url));
        }

        public void ShowAvailableUpdate()
        {
            Show("ZALVATRO Connect", "Une mise à jour est disponible.", null);
        }

        private static string Count(int count, string one, string many)
        {
            return string.Format("<b>{0}</b> {1}", count, count > 1 ? many : one);
        }

        private void Show(string caption, string text, UserRequest request)
        {
            _alerts.Show(null, new AlertInfo(caption, text, null, null) { Tag = request });
        }
    }

    /// <summary>
    /// The question asked when the user chooses the trial account from an alert
    /// (IConfirmTrialAccountActivationView); yes opens the trial activation view.
    /// </summary>
    public class ConfirmTrialAccountActivationView : IConfirmTrialAccountActivationView
    {
        public bool Display()
        {
            if (XtraMessageBox.Show("Voulez-vous activer votre compte découverte ?", Properties.Resources.AccountActivation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            return ExecContext.Current.DetectionEngine.UI.Account.ActivateTrialAccount() == ExecResult.Completed;
        }
    }
}
