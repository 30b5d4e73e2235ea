/*
 * Collects the account's contact details in a dialog whose eight text fields start from the
 * account's current data and must each be non-blank. The constructor lays out the fields through
 * DialogForm and gives each one a validation rule. Display shows the dialog modally and returns
 * whatever the activate handler left in _result. That handler writes the fields into the account's
 * data, asks the account to activate its trial, reports the outcome in a message box and closes
 * the dialog; ConfirmTrialAccountActivationView treats only Completed as success.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.UI.Properties;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Detection.UI
{
    /// <summary>
    /// The trial account activation view (IActivateTrialAccountView): the contact data of the account,
    /// all required; confirming stores them in the account's data and activates its trial.
    /// </summary>
    public class frmActivateTrialAccount : DialogForm, IActivateTrialAccountView
    {
        /// <summary>
        /// Every field's rule shares this text, which is shown next to a blank field.
        /// </summary>
        internal const string RequiredMessage = "Ce champ est obligatoire.";

        private readonly IAccount _account;
        /// <summary>
        /// Only the activate handler changes this, so closing through Annuler, Escape or the title
        /// bar returns Cancelled.
        /// </summary>
        private ExecResult _result = ExecResult.Cancelled;
        internal readonly DXValidationProvider validation = new DXValidationProvider(new System.ComponentModel.Container());
        internal readonly TextEdit tbCompany, tbRegistration, tbPostCode, tbActivity, tbFirstName, tbLastName, tbEmail, tbPhone;
        internal readonly SimpleButton btActivate = new SimpleButton { Name = "btActivate", Text = "Activer" };
        internal readonly SimpleButton btCancel = new SimpleButton { Name = "btCancel", Text = "Annuler", DialogResult = DialogResult.Cancel };

        public frmActivateTrialAccount() : base(Resources.AccountActivation, 460)
        {
            _account = ExecContext.Current.DetectionEngine.Account;
            IAccountData data = _account.Data;
            tbCompany = Required("Raison sociale", data.CompanyName);
            tbRegistration = Required("N° SIRET", data.RegistrationNumber);
            tbPostCode = Required("Code postal", data.PostCode);
            tbActivity = Required("Code d'activité", data.ActivityCode);
            tbFirstName = Required("Prénom", data.FirstName);
            tbLastName = Required("Nom", data.LastName);
            tbEmail = Required("Adresse e-mail", data.Email);
            tbPhone = Required("Téléphone", data.PhoneNumber);
            // AddButtons places the first button rightmost, so Annuler sits at the right edge and
            // Activer to its left.
            AddButtons(btCancel, btActivate);
            AcceptButton = btActivate;
            CancelButton = btCancel;
            btActivate.Click += btActivate_Click;
        }

        /// <summary>
        /// Adds a captioned editor in the next free row and gives it a critical IsNotBlank rule, so
        /// a field that is empty or holds only blanks makes Validate fail.
        /// </summary>
        private TextEdit Required(string caption, string value)
        {
            var editor = AddField(this, caption, new TextEdit { Text = value });
            validation.SetValidationRule(editor, new ConditionValidationRule
            {
                ConditionOperator = ConditionOperator.IsNotBlank, ErrorText = RequiredMessage, ErrorType = ErrorType.Critical
            });
            return editor;
        }

        public ExecResult Display()
        {
            ShowDialog();
            // The form is disposed before returning, but _result is a plain field and stays
            // readable afterwards.
            Dispose();
            return _result;
        }

        private void btActivate_Click(object sender, EventArgs e)
        {
            // When validation fails the rules mark the blank fields, and the dialog stays open
            // with nothing written to the account.
            if (!validation.Validate())
                return;

            // All eight values are written to the account's data before ActivateTrialAccount is
            // called.
            IAccountData data = _account.Data;
            data.CompanyName = tbCompany.Text;
            data.RegistrationNumber = tbRegistration.Text;
            data.PostCode = tbPostCode.Text;
            data.ActivityCode = tbActivity.Text;
            data.FirstName = tbFirstName.Text;
            data.LastName = tbLastName.Text;
            data.Email = tbEmail.Text;
            data.PhoneNumber = tbPhone.Text;

            var messageBox = Resolver.Resolve<IMessageBox>();
            if (_account.ActivateTrialAccount())
            {
                _result = ExecResult.Completed;
                messageBox.ShowInformation(Resources.AccountTrialCompleted);
            }
            else
            {
                _result = ExecResult.Failed;
                messageBox.ShowError(Resources.AccountTrialFailed);
            }
            // Close runs after both outcomes, so a failed activation also ends the dialog and
            // Display returns Failed.
            Close();
        }
    }
}
