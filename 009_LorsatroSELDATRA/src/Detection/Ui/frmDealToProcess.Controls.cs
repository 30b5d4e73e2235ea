/*
 * Shows the deal summaries returned by the detection engine as cards and lets the user handle each
 * one. Importing a deal loads it by id and adds it to DealsToIntegrate. Declining a deal sets its
 * integration status to false. In both cases the card is removed and the header count is
 * rewritten. Initialize must run before Display, because it sets the engine, the result collection
 * and the binding that the click handlers depend on. Hovering over the subject underlines it, and
 * clicking the subject opens the deal's web page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Columns;
using Lorsatro.SELDATRA.API.Detection;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.UI.Common;
using System.Drawing.Drawing2D;


namespace Lorsatro.SELDATRA.Detection.Ui
{
    public partial class frmDealToProcess : frmBase, IDealToProcessDialog, ISelectedDealsDialog
    {

        #region Champs Privés

        /// <summary>
        /// Bound to bindingSourceDealsSummary in Initialize, and indexed by list-source row in
        /// CustomColumnDisplayText. If the engine returns null, the header is never set and
        /// UpdateList does nothing.
        /// </summary>
        private IDealSummaryCollection _dealSummaries;
        private bool _isMultipleImporter;
        /// <summary>
        /// Taken from ExecContext.Current in Initialize. Every click action calls through it, so
        /// Initialize must come first.
        /// </summary>
        private IDetectionEngine _engine;

        #endregion Champs Privés

        #region Constructeur

        public frmDealToProcess()
        {
            InitializeComponent();
        }

        #endregion Constructeur

        #region Propriétés

        /// <summary>
        /// int.MinValue marks that no subject field is hovered. MouseMove sets it back to that
        /// value whenever the pointer leaves a subject.
        /// </summary>
        private int _underlineRowHandle = int.MinValue;
        private int UnderlineRowHandle
        {
            get
            {
                return _underlineRowHandle;
            }
            set
            {
                // MouseMove fires continuously, so an unchanged value returns early and avoids
                // redrawing the cards on every pixel of movement.
                if (_underlineRowHandle == value)
                    return;

                // Both the old row and the new row are refreshed, so the underline is erased from
                // the previous card and drawn on the new one. CustomFieldValueStyle reads this
                // value while the row repaints.
                int prevValue = _underlineRowHandle;
                _underlineRowHandle = value;

                //Call RefreshRow to redraw the corresponding rows since in our example this row
                //is drawn differently due to applied styles: 
                layoutViewDeals.RefreshRow(prevValue);
                layoutViewDeals.RefreshRow(_underlineRowHandle);
            }
        }

        #endregion Propriétés

        #region Evénements liés à la grille principale et au template card

        /// <summary>
        /// Returns the focused row handle and that row's Id. It reads the focused card, not the
        /// hit-test row.
        /// </summary>
        private int[] GetKeyIntegers()
        {
            int[] values = new int[2];
            values[0]    = this.layoutViewDeals.FocusedRowHandle;
            values[1]    = Convert.ToInt32(this.layoutViewDeals.GetRowCellValue(values[0], "Id"));
            return values;

        }

        /// <summary>
        /// Removes the card's object through the binding source so the view drops it. The header
        /// then uses the plural form for two or more deals and the singular form for one or zero.
        /// </summary>
        private void UpdateList(int rowNumber)
        {
            if (_dealSummaries != null)
            {
                this.bindingSourceDealsSummary.Remove(this.layoutViewDeals.GetRow(rowNumber));

                if (this.bindingSourceDealsSummary.Count > 1)
                {
                    grpHeader.Text = string.Format("{0} affaires disponibles à l'importation", bindingSourceDealsSummary.Count);
                }
                else
                {
                    grpHeader.Text = string.Format("{0} affaire disponible à l'importation", bindingSourceDealsSummary.Count);
                }
            }
        }

        #endregion Evénements liés à la grille principale et au template card

        #region Evénements MouseMove

        /// <summary>
        /// The cursor becomes a hand over the import, do-not-import and subject fields. Only the
        /// subject field gets the underline tracking.
        /// </summary>
        void layoutViewDeals_MouseMove(object sender, MouseEventArgs e)
        {
            LayoutView view = (LayoutView)sender;
            LayoutViewHitInfo hInfo = view.CalcHitInfo(e.X, e.Y);
            GridColumn column = hInfo.Column;
            if (hInfo.InCard && (column == colImport || column == colDoNotImport || column == colSubject))
            {
                view.GridControl.Cursor = Cursors.Hand;
            }
            else
            {
                view.GridControl.Cursor = Cursors.Default;
            }
            if (hInfo.InCard && column == colSubject)
                UnderlineRowHandle = hInfo.RowHandle;
            else
                UnderlineRowHandle = int.MinValue;
        }

        #endregion Evénements MouseMove

        #region Méthodes

        public void Initialize(IDetectionConfig config, bool isMultipleImport)
        {
            // AllowHtmlString lets the <b><color> markup added in CustomColumnDisplayText render
            // instead of showing as literal text.
            RepositoryItemHtmlLabel itemHtmlLabel = new RepositoryItemHtmlLabel { AllowHtmlString = true };
            this.gridDealToIntegrate.RepositoryItems.Add(itemHtmlLabel);
            this.gridDealToIntegrate.ForceInitialize();
            this.colDepartements.ColumnEdit = itemHtmlLabel;

            this._isMultipleImporter = isMultipleImport;
            this._engine             = ExecContext.Current.DetectionEngine;
            // A new empty collection is created on each call, so deals collected by an earlier
            // Initialize are dropped.
            this.DealsToIntegrate    = Lorsatro.SELDATRA.Detection.Domain.DealCollection.Create();
            this._dealSummaries      = _engine.ListDealsToLoad();

            if (_dealSummaries != null)
            {
                this.bindingSourceDealsSummary.DataSource = _dealSummaries;

                if (this.bindingSourceDealsSummary.Count > 1)
                {
                    grpHeader.Text = string.Format("{0} affaires disponibles à l'importation", bindingSourceDealsSummary.Count);
                }
                else
                {
                    grpHeader.Text = string.Format("{0} affaire disponible à l'importation", bindingSourceDealsSummary.Count);
                }
            }
        }

        public IDealCollection DealsToIntegrate { get; set; }

        public void Display()
        {
            base.ShowDialog();
        }

        /// <summary>As the selected deals dialog (ISelectedDealsDialog): the single-import importer.</summary>
        public void Display(ExecContext context)
        {
            // Passing false makes the form close after the first deal is imported.
            Initialize(null, false);
            Display();
        }

        #endregion Méthodes

        /// <summary>
        /// Three independent hit tests run in turn: subject value, import button and do-not-import
        /// button. The button editors are not editable, so clicks are resolved here.
        /// </summary>
        private void gridDealToIntegrate_MouseClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Layout.LayoutView     layoutview = gridDealToIntegrate.Views[0] as DevExpress.XtraGrid.Views.Layout.LayoutView;
            DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo hitinfo = null;
            hitinfo = layoutview.CalcHitInfo(e.X, e.Y);
            // Only a click on the subject's value opens the page, not a click anywhere on the
            // card.
            if (hitinfo.Column == this.colSubject && hitinfo.HitTest == DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitTest.FieldValue)
            {
                int[] keys   = this.GetKeyIntegers();
                int dealId   = keys[1];

                String urlToOpen = this._engine.WebSite.GetDealPageUrl(dealId);

                // A null or empty URL opens nothing. UseShellExecute hands the URL to the system's
                // default handler.
                if (!string.IsNullOrEmpty(urlToOpen))
                {
                    Process.Start(new ProcessStartInfo { UseShellExecute = true, FileName = urlToOpen });
                }
            }

            if (hitinfo.InCard && hitinfo.Column == this.colImport)
            {
                int[] keys   = this.GetKeyIntegers();
                int dealId   = keys[1];
                // The full deal is loaded only at import time. The list holds summaries only.
                var deal     = _engine.LoadDeal(dealId);
                this.DealsToIntegrate.Add(deal);
                this.UpdateList(keys[0]);

                // In multiple-import mode the form stays open so more deals can be handled.
                if (!_isMultipleImporter)
                    this.Close();
            }

            if (hitinfo.InCard && hitinfo.Column == this.colDoNotImport)
            {
                int[] keys = this.GetKeyIntegers();
                int dealId = keys[1];
                // Declining a deal is reported to the engine, not just hidden from the list.
                this._engine.SetIntegrationStatus(dealId, false);
                this.UpdateList(keys[0]);
            }
        }

        private void layoutViewDeals_CustomFieldValueStyle(object sender, DevExpress.XtraGrid.Views.Layout.Events.LayoutViewFieldValueStyleEventArgs e)
        {
            //Controle de l'appel :
            if (e.RowHandle == UnderlineRowHandle && e.Column == this.colSubject)
            {
                // A new underlined Font is built from the current appearance font each time the
                // hovered subject is painted.
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
            }
        }

        /// <summary>
        /// colDepartements is unbound, so its text is built here from three summary fields joined
        /// by a bold black bar. The deadline shows as day-month-year, then "à", then a time such as
        /// 14h05.
        /// </summary>
        private void layoutViewDeals_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == this.colDepartements)
            {
                // Negative handles are not data rows and have no list index.
                if (e.RowHandle >= 0)
                {
                    // ListSourceRowIndex indexes the bound list, not the sorted card position.
                    var deal     = _dealSummaries[e.ListSourceRowIndex];
                    e.DisplayText = string.Format("{0}{3}{1}{3}{2}", deal.Departements, deal.ContractorName, deal.DeadLine.ToString("dd-MM-yyyy à HH\"h\"mm"), "  <b><color=black>|</color></b>  ");
                }
            }
        }

        /// <summary>
        /// This handler is empty. Import and decline are done by the hit test in
        /// gridDealToIntegrate_MouseClick.
        /// </summary>
        private void repositoryItemButtonEditDoNotImport_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        private void repositoryItemButtonEditImport_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }
    }
}
