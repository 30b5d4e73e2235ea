/*
 * Lists deal summaries in a modal dialog and lets the user open a deal's detail or pick one deal
 * for import. The abstract frmDeals builds the layout and buttons from the options its subclass
 * passes. Display fetches the rows through the subclass's ListDeals once the engine is known.
 * Viewing hands the selected deal id to the IDealDetailView and reacts to the action it returns.
 * Importing loads the full deal, adds it to DealsToIntegrate and closes the dialog. The three
 * subclasses differ only in title, options, the engine list they read and the header wording.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Detection.UI
{
    /// <summary>
    /// A list of deals as the engine gives it (reference, title, contracting authority, deadline, places),
    /// the deal detail opened from the list (IDealDetailView), and, where the list allows it, the deal
    /// chosen for import, which DealsToIntegrate hands back to DealUI.
    /// </summary>
    public abstract class frmDeals : DialogForm
    {
        /// <summary>
        /// These options are passed unchanged to the detail view, so it offers the same actions as
        /// this list.
        /// </summary>
        private readonly DealUIOptions _options;
        /// <summary>
        /// This is null until Display sets it, and both ListDeals and the import use it, so neither
        /// can run before Display.
        /// </summary>
        protected IDetectionEngine Engine { get; private set; }
        internal readonly LabelControl lblHeader = new LabelControl { Name = "lblHeader" };
        internal readonly ListView lvDeals = new ListView { Name = "lvDeals", View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        internal readonly SimpleButton btView = new SimpleButton { Name = "btView", Text = "Voir le détail" };
        internal readonly SimpleButton btImport = new SimpleButton { Name = "btImport", Text = "Importer" };
        internal readonly SimpleButton btClose = new SimpleButton { Name = "btClose", Text = "Fermer", DialogResult = DialogResult.Cancel };

        protected frmDeals(string title, DealUIOptions options) : base(title, 720)
        {
            _options = options;
            // The collection is created empty here, so a dialog closed without importing still
            // hands back an empty collection.
            DealsToIntegrate = DealCollection.Create();
            AddControl(this, lblHeader, 20);
            AddControl(this, lvDeals, 200);
            foreach (string column in new[] { "Référence", "Titre", "Maître d'ouvrage", "Date limite", "Lieux" })
                lvDeals.Columns.Add(column, column == "Titre" ? 260 : 105);
            // Without the import option the Importer button is left out of the layout, though
            // UpdateHeader still toggles its Enabled state.
            if (options.CanImportDeal)
                AddButtons(btClose, btImport, btView);
            else
                AddButtons(btClose, btView);
            CancelButton = btClose;
            btView.Click += (s, e) => ViewSelectedDeal();
            btImport.Click += (s, e) => ImportSelectedDeal();
            lvDeals.DoubleClick += (s, e) => ViewSelectedDeal();
        }

        public IDealCollection DealsToIntegrate { get; private set; }

        protected abstract IDealSummaryCollection ListDeals();

        protected abstract string Header(int count);

        public void Display(ExecContext context)
        {
            Engine = context.DetectionEngine;
            foreach (IDealSummary deal in ListDeals())
            {
                // The deal id is stored in Tag as a boxed int, which ViewSelectedDeal and
                // ImportSelectedDeal cast back.
                var item = new ListViewItem(new[] { deal.Reference, deal.Title, deal.ContractorName, deal.DeadLine.ToString("dd/MM/yyyy HH:mm"), deal.Departements }) { Tag = deal.Id };
                lvDeals.Items.Add(item);
            }
            // Selecting the first row lets Voir le détail and Importer act at once, without a
            // click.
            if (lvDeals.Items.Count > 0)
                lvDeals.Items[0].Selected = true;
            UpdateHeader();
            ShowDialog();
            Dispose();
        }

        private void UpdateHeader()
        {
            lblHeader.Text = Header(lvDeals.Items.Count);
            // An empty list disables both buttons, since there is no row to act on.
            btView.Enabled = btImport.Enabled = lvDeals.Items.Count > 0;
        }

        private ListViewItem Selected
        {
            // MultiSelect is off, so at most one item is selected.
            get { return lvDeals.SelectedItems.Count > 0 ? lvDeals.SelectedItems[0] : null; }
        }

        private void ViewSelectedDeal()
        {
            ListViewItem item = Selected;
            if (item == null)
                return;
            DealAction action = Resolver.Resolve<IDealDetailView>().Display((int)item.Tag, _options);
            // An import chosen in the detail view goes through the same path as the Importer
            // button, and the row is still selected because the detail dialog was modal.
            if (action == DealAction.Import)
                ImportSelectedDeal();
            else if (action != DealAction.None)
            {
                // Any other action (select or delete) removes the row and refreshes the count; for
                // example, 3 rows and one deletion give the header for 2.
                lvDeals.Items.Remove(item);
                UpdateHeader();
            }
        }

        private void ImportSelectedDeal()
        {
            ListViewItem item = Selected;
            if (item == null)
                return;
            // The deal is loaded again by id; if the engine returns null, nothing is added and the
            // dialog stays open.
            IDeal deal = Engine.Deals.GetDeal((int)item.Tag);
            if (deal == null)
                return;
            DealsToIntegrate.Add(deal);
            // The dialog closes on the first import, so DealsToIntegrate holds at most one deal
            // per display.
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>The new deals (INewDealsDialog): each can be viewed, selected, deleted or imported.</summary>
    public class frmNewDeals : frmDeals, INewDealsDialog
    {
        public frmNewDeals()
            : base("Nouvelles affaires", new DealUIOptions { CanSelectDeal = true, CanImportDeal = true, CanDeleteDeal = true })
        {
        }

        protected override IDealSummaryCollection ListDeals()
        {
            return Engine.Deals.ListNewDeals();
        }

        protected override string Header(int count)
        {
            // The plural is used only above one, so 0 gives "0 nouvelle affaire" and 2 gives "2
            // nouvelles affaires".
            return string.Format(count > 1 ? "{0} nouvelles affaires" : "{0} nouvelle affaire", count);
        }
    }

    /// <summary>The updated deals (IUpdatedDealsDialog): each can be viewed and marked as read.</summary>
    public class frmUpdatedDeals : frmDeals, IUpdatedDealsDialog
    {
        public frmUpdatedDeals()
            : base("Affaires modifiées", new DealUIOptions { CanMarkUpdatedDealAsRead = true })
        {
        }

        protected override IDealSummaryCollection ListDeals()
        {
            return Engine.Deals.ListUpdatedDeals();
        }

        protected override string Header(int count)
        {
            return string.Format(count > 1 ? "{0} affaires modifiées" : "{0} affaire modifiée", count);
        }
    }

    /// <summary>The deals whose DIE can be downloaded (IDealsWithAvailableDIEDialog): one is chosen for import.</summary>
    public class frmDealsWithAvailableDIE : frmDeals, IDealsWithAvailableDIEDialog
    {
        public frmDealsWithAvailableDIE()
            : base("Affaires avec DIE disponible", new DealUIOptions { CanImportDeal = true })
        {
        }

        protected override IDealSummaryCollection ListDeals()
        {
            return Engine.Deals.ListDealsWithAvailableDIE();
        }

        protected override string Header(int count)
        {
            return string.Format(count > 1 ? "{0} affaires avec un DIE disponible" : "{0} affaire avec un DIE disponible", count);
        }
    }
}
