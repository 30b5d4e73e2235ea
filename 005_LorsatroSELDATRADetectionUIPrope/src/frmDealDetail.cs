/*
 * Shows one deal as read-only captioned rows, with buttons chosen by the caller's options, and
 * returns the action the user took. Display loads the deal by id, builds the rows and buttons, and
 * shows the dialog modally. Each action button goes through Act, which runs an engine call and
 * closes the dialog with that action only if the call succeeds. Import calls nothing here and is
 * only reported back, so the import itself is left to the caller (frmDeals).
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Detection.UI
{
    /// <summary>
    /// The detail of one deal (IDealDetailView), loaded through the engine (the user confirms the view),
    /// with the actions that the options allow: select and delete are done here, import is handed back.
    /// </summary>
    public class frmDealDetail : DialogForm, IDealDetailView
    {
        private IDeal _deal;
        /// <summary>
        /// This keeps its default value when the dialog closes without a successful action, for
        /// example through Fermer or Escape.
        /// </summary>
        private DealAction _action;
        internal readonly SimpleButton btSelect = new SimpleButton { Name = "btSelect", Text = "Sélectionner" };
        internal readonly SimpleButton btImport = new SimpleButton { Name = "btImport", Text = "Importer" };
        internal readonly SimpleButton btDelete = new SimpleButton { Name = "btDelete", Text = "Supprimer" };
        internal readonly SimpleButton btMarkRead = new SimpleButton { Name = "btMarkRead", Text = "Marquer lue" };
        internal readonly SimpleButton btClose = new SimpleButton { Name = "btClose", Text = "Fermer", DialogResult = DialogResult.Cancel };

        public frmDealDetail() : base("Détail de l'affaire", 560)
        {
            btSelect.Click += (s, e) => Act(DealAction.Select, () => Engine.Deals.MarkDealAsSelected(_deal.Id, true));
            btDelete.Click += (s, e) => Act(DealAction.Delete, () => Engine.Deals.MarkDealAsDeleted(_deal.Id, true));
            // A successful call reports DealAction.None, so the deal list, which drops a row for
            // any other action, keeps this deal's row.
            btMarkRead.Click += (s, e) => Act(DealAction.None, () => Engine.DeleteAlertOnDeal(_deal.Id));
            // This always succeeds, because the caller performs the import.
            btImport.Click += (s, e) => Act(DealAction.Import, () => true);
            CancelButton = btClose;
        }

        private static IDetectionEngine Engine
        {
            get { return ExecContext.Current.DetectionEngine; }
        }

        internal IDeal Deal
        {
            get { return _deal; }
        }

        /// <summary>
        /// Rows and buttons are added here rather than in the constructor, so one form instance
        /// serves a single call to Display.
        /// </summary>
        public DealAction Display(int dealId, DealUIOptions options)
        {
            _deal = Engine.Deals.GetDeal(dealId);
            // If the deal is missing, the form is disposed without being shown, an error is
            // displayed and None is returned.
            if (_deal == null)
            {
                Dispose();
                Resolver.Resolve<IMessageBox>().ShowError("Le détail de l'affaire n'a pas pu être chargé.");
                return DealAction.None;
            }
            Text = "Affaire " + _deal.Reference;
            AddRow("Référence", _deal.Reference);
            AddRow("Objet", _deal.Subject);
            // A missing lot, contractor or DIE shows as an empty row.
            AddRow("Lot", _deal.Lot == null ? "" : _deal.Lot.Caption);
            AddRow("Maître d'ouvrage", _deal.Contractor == null ? "" : _deal.Contractor.Name);
            AddRow("Date limite", _deal.DeadLine.ToString("dd/MM/yyyy HH:mm"));
            AddRow("Publiée le", _deal.PublishedOn.ToShortDateString());
            AddRow("DIE", _deal.DIE == null ? "" : _deal.DIE.Status.ToString());
            // Fermer goes first and so ends up rightmost; the optional buttons follow leftwards in
            // the order they are added.
            var buttons = new System.Collections.Generic.List<SimpleButton> { btClose };
            if (options.CanImportDeal) buttons.Add(btImport);
            if (options.CanSelectDeal) buttons.Add(btSelect);
            if (options.CanDeleteDeal) buttons.Add(btDelete);
            if (options.CanMarkUpdatedDealAsRead) buttons.Add(btMarkRead);
            AddButtons(buttons.ToArray());
            ShowDialog();
            Dispose();
            return _action;
        }

        private void AddRow(string caption, string value)
        {
            // A null value becomes empty text, and with auto-size off each label keeps the bounds
            // that AddField gives it.
            AddField(this, caption, new LabelControl { Text = value ?? "", AutoSizeMode = LabelAutoSizeMode.None });
        }

        private void Act(DealAction action, System.Func<bool> process)
        {
            // A failing call leaves the dialog open and _action unchanged, so the user can try
            // again or close.
            if (!process())
                return;
            _action = action;
            // Setting DialogResult on a modal form closes it and lets ShowDialog return.
            DialogResult = DialogResult.OK;
        }
    }
}
