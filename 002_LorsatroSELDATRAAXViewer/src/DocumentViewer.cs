/*
 * A COM-visible WinForms user control that shows a project's DET and BPX documents in an embedded
 * viewer and scrolls to where a work item is marked. Show opens the project's store, extracts the
 * document info and displays the DET document or an empty-container panel. NavigateTo calls Show,
 * seeds a per-document-type position table from the item's markings, then switches to the
 * requested document and scrolls to its saved top. The BPX and DET buttons save the current view
 * position before switching, so going back to a document restores where the user was. Viewer
 * operations are wrapped in counted LockViewer/UnlockViewer pairs, so the viewer is unlocked and
 * redrawn only when the count returns to zero.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.Controls;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Storage;
using Lorsatro.SELDATRA.UI;
using Lorsatro.UI;
using Microsoft.Win32;

#endregion

namespace Lorsatro.SELDATRA.AXViewer
{
    /// <summary>
    /// Affichage des documents des projets. Celui-ci doit pouvoir gérer les fichiers de type BPX et DET, ainsi que les Adobe Read
    /// Reader compatible.
    /// </summary>
    [ProgId ("SELDATRA.DocumentViewer")]
    [ClassInterface (ClassInterfaceType.None)]
    [Guid ("713c7960-0964-4d42-b771-d1af99c0ebc7")]
    [ComVisible (true)]
    public class DocumentViewer : EdiUserControl, IDocumentViewer, IView
    {
        #region Fields

        /// <summary>
        /// Handed to the viewer in InitializeDocumentViewer, before any document is displayed.
        /// </summary>
        private const string LicenseKey = "YOUR-GDPICTURE-LICENSE-KEY";
        /// <summary>
        /// Must match the ProgId attribute on the class, since RegisterClass looks the COM type up
        /// through this string.
        /// </summary>
        private const string ProgId = "SELDATRA.DocumentViewer";
        /// <summary>
        /// These three constants size the marker drawn by NavigateToPositionOnCurrentPage, in
        /// document coordinates: a 40 by 40 square starting 40 units from the left, whose bottom
        /// edge sits on the target position.
        /// </summary>
        private const int RectHeight = 40;
        private const int RectLeft = 40;
        private const int RectWidth = 40;

        /// <summary>
        /// Key under which SaveCurrentPosition files the current view, so it must still hold the
        /// outgoing document's type when a switch button saves the position.
        /// </summary>
        private ComDocumentType _currentDocumentType;
        /// <summary>
        /// The current page and the page count are cached by UpdatePageCount and used to validate
        /// and clamp input in the page box.
        /// </summary>
        private int _currentPage;
        /// <summary>
        /// Root of the project's store, or null when StoreFactory found no store for the project
        /// id.
        /// </summary>
        private IContainer _documentContainer;
        private BPXObject _documentInfo;
        private string _lastProjectId;
        /// <summary>
        /// Nesting depth of LockViewer calls. The viewer is unlocked and redrawn only when this
        /// falls back to zero.
        /// </summary>
        private int _lockViewerCount;
        private bool _lockZoom;
        private int _pageCount;

        /// <summary>
        /// Saved view position per document type. InitItemPositions and SaveCurrentPosition fill
        /// it, and GetPosition reads it, falling back to PositionData.Default for a missing type.
        /// </summary>
        private readonly Dictionary<ComDocumentType, PositionData> _positions = new Dictionary<ComDocumentType, PositionData>();

        private System.ComponentModel.IContainer components;
        private SimpleButton sbBPX;
        private SimpleButton sbDET;
        private ComboBox cbZoom;
        private SimpleButton sbPrevious;
        private SimpleButton sbNext;
        private SimpleButton sbFirst;
        private SimpleButton sbLast;
        private XtraScrollableControl pnlEmptyContainer;
        private LabelControl lblEmptyContainer;
        private LabelControl lcPageNumber;
        private NumericTextBox ntbPageNumber;
        private GdPicture.GdViewer gdViewer;

        #endregion

        #region Constructors
        
        /// <summary>
        /// The designer controls must exist before InitializeDocumentViewer licenses the viewer and
        /// fills the zoom list.
        /// </summary>
        public DocumentViewer()
        {
            this.InitializeComponent();
            this.InitializeDocumentViewer();
        }
        #endregion

        #region Method
        /// <summary>
        /// Called during COM registration with the class's registry path. It strips the root prefix
        /// so the rest can be opened under HKEY_CLASSES_ROOT, adds an empty Control subkey so
        /// ActiveX containers list the control, and writes the assembly's CodeBase under
        /// InprocServer32. If the key cannot be opened, nothing is written.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterClass(string key)
        {
            // Strip off HKEY_CLASSES_ROOT\ from the passed key as I don't need it
            StringBuilder sb = new StringBuilder(key);
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");

            // Open the CLSID\{guid} key for write access
            Type type = Type.GetTypeFromProgID(ProgId);
            // Only logs the ProgId and GUID. The registry work below uses the key passed in, not
            // this type.
            Console.WriteLine("ProgID={0} GUID={1}.", ProgId, type.GUID);
            RegistryKey k = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);

            // And create the 'Control' key - this allows it to show up in 
            // the ActiveX control container 
            if (k != null)
            {
                RegistryKey ctrl = k.CreateSubKey("Control");
                if (ctrl != null) ctrl.Close();

                // Next create the CodeBase entry - needed if not string named and GACced.
                RegistryKey inprocServer32 = k.OpenSubKey("InprocServer32", true);
                if (inprocServer32 != null)
                {
                    inprocServer32.SetValue("CodeBase", Assembly.GetExecutingAssembly().CodeBase);
                    inprocServer32.Close();
                }

                // Finally close the main key
                k.Close();
            }
        }

        /// <summary>
        /// Undoes RegisterClass. The false argument makes deleting a missing subkey a no-op instead
        /// of an exception.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterClass(string key)
        {
            // Strip off HKEY_CLASSES_ROOT\ from the passed key as I don't need it
            StringBuilder sb = new StringBuilder(key);
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");

            // Open HKCR\CLSID\{guid} for write access
            RegistryKey k = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);

            // Delete the 'Control' key, but don't throw an exception if it does not exist
            if (k != null)
            {
                k.DeleteSubKey("Control", false);

                // Next open up InprocServer32
                RegistryKey inprocServer32 = k.OpenSubKey("InprocServer32", true);

                // And delete the CodeBase key, again not throwing if missing
                k.DeleteSubKey("CodeBase", false);

                // Finally close the main key
                k.Close();
            }
        }


        /// <summary>
        /// Shows or hides both document switch buttons together. Whether each button is enabled is
        /// set separately by the navigation code.
        /// </summary>
        public void ShowMarkingButtons(bool show)
        {
            this.sbDET.Visible = show;
            this.sbBPX.Visible = show;
        }

#region GdPicture
        /// <summary>
        /// Applique le zoom choisi par l'utilisateur
        /// </summary>
        private void ApplyCurrentZoom()
        {
            var zoom = (ZoomItem)this.cbZoom.SelectedItem;
            // A resize by the form's auto-scaling can come before the zoom list is set (Mono's fonts).
            if (zoom == null) return;

            // The ZoomItem value selects the mode: -1 fits the page width, 0 fits the page height,
            // and any other value is used as the literal zoom factor, so a value of 1 sets Zoom to
            // 1.
            if (zoom.Value == -1d)
            {
                this.gdViewer.SetZoomWidthViewer();
            }
            else if (zoom.Value == 0d)
            {
                this.gdViewer.SetZoomHeightViewer();
            }
            else
            {
                this.gdViewer.Zoom = zoom.Value;
            }
        }
        #endregion

        /// <summary>
        /// Initialise l'UI lorsque le conteneur de document est vide.
        /// </summary>
        private void EmptyContainer()
        {
            this.pnlEmptyContainer.Visible = true;
            // pnlEmptyContainer is added last in InitializeComponent, which puts it at the back of
            // the z-order. It has to be brought to the front to cover the viewer and buttons.
            this.pnlEmptyContainer.BringToFront();
        }

        /// <summary>
        /// Rend tous les boutons navigation actif.
        /// </summary>
        private void EnableAllPageNumberButton()
        {
            // UpdatePageCount calls this first, then disables only the buttons that point past
            // either end.
            this.sbFirst.Enabled = true;
            this.sbPrevious.Enabled = true;
            this.sbLast.Enabled = true;
            this.sbNext.Enabled = true;
        }

        /// <summary>
        /// Returns the stored position, or the shared Default (page 1, top 0) when none was
        /// recorded for that type.
        /// </summary>
        private PositionData GetPosition(ComDocumentType docType)
        {
            if (this._positions.ContainsKey(docType))
            {
                return this._positions[docType];
            }

            return PositionData.Default;
        }

        private void InitItemPosition(ComWorkItemBase item, ComDocumentType docType)
        {
            // Takes the first marking whose document type, converted through EnumConverter.From,
            // matches docType. Its Top is stored with AbsoluteTop false, whereas
            // SaveCurrentPosition stores true.
            var markings = item.Markings.FirstOrDefault(c => c.Document.Type == EnumConverter.From(docType));

            PositionData posData;
            if (markings != null)
            {
                posData = new PositionData { PageNum = markings.PageNum, Top = markings.Top, AbsoluteTop = false };
            }
            else
            {
                posData = PositionData.Default;
            }

            this.SavePosition(docType, posData);
        }

        private void InitItemPositions(ComWorkItemBase itemToDisplay)
        {
            // Cleared first so positions from a previously shown item don't carry over. Each of
            // the three types then gets an entry.
            this._positions.Clear();

            this.InitItemPosition(itemToDisplay, ComDocumentType.AE);
            this.InitItemPosition(itemToDisplay, ComDocumentType.BPX);
            this.InitItemPosition(itemToDisplay, ComDocumentType.DET);
        }

        private void InitializeDocumentViewer()
        {
            this._documentContainer = null;

            this.gdViewer.SetLicenseNumber(LicenseKey);

            // The empty panel stays in front until Show finds a DET document.
            this.EmptyContainer();

            this.cbZoom.DataSource = DocumentViewerUtils.ZoomModes;
            // The index depends on the order of DocumentViewerUtils.ZoomModes, so reordering that
            // list changes the default zoom.
            this.cbZoom.SelectedIndex = 7; // page entière avec hauteur visible maximale
        }

        /// <summary>
        /// Each call must be paired with UnlockViewer, normally in a finally block. Nested calls,
        /// such as sbBPX_Click calling NavigateToBPXPosition, only raise the count, and only the
        /// first one sets the viewer flag.
        /// </summary>
        private void LockViewer()
        {
            _lockViewerCount++;

            if (!this.gdViewer.LockViewer)
            {
                this.gdViewer.LockViewer = true;
            }
        }

        private bool NavigateToAEPosition()
        {
            // Only records AE as the current type and reports false. Nothing is displayed.
            this._currentDocumentType = ComDocumentType.AE;
            return false;
        }

        private bool NavigateToBPXPosition()
        {
            this._currentDocumentType = ComDocumentType.BPX;
            // Returns false without locking or touching the viewer when there is no document info
            // or no BPX document.
            if ((this._documentInfo == null) || (!this._documentInfo.HasBPXDocument))
            {
                return false;
            }

            try
            {
                this.LockViewer();

                // An enabled BPX button means BPX is not the displayed document, so the file is
                // loaded and the two buttons swap state.
                if (this.sbBPX.Enabled)
                {
                    this.sbDET.Enabled = true;
                    this.sbBPX.Enabled = false;
                    this.gdViewer.DisplayFromFile(this._documentInfo.BPXDocument.Id);
                }

                var posData = this.GetPosition(ComDocumentType.BPX);

                // vue multiple sans rafraichir la page affichée
                // si on est sur la mm page
                if (this.gdViewer.CurrentPage != posData.PageNum)
                {
                    this.gdViewer.DisplayPage(posData.PageNum);
                    this.UpdatePageCount();
                }

                return this.NavigateToPositionOnCurrentPage(posData.Top, posData.AbsoluteTop);
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        private bool NavigateToDETPosition()
        {
            this._currentDocumentType = ComDocumentType.DET;

            try
            {
                this.LockViewer();

                if (this.sbDET.Enabled)
                {
                    this.sbDET.Enabled = false;
                    // Returning inside the try still runs the finally, so the lock taken above is
                    // released.
                    if (this._documentInfo == null)
                    {
                        return false;
                    }

                    // The BPX button is enabled only when the project has a BPX document, which
                    // keeps its click handler from reaching a missing BPX.
                    this.sbBPX.Enabled = this._documentInfo.HasBPXDocument;
                    this.gdViewer.DisplayFromFile(this._documentInfo.DETDocument.Id);
                }

                var posData = this.GetPosition(ComDocumentType.DET);

                // vue multiple sans rafraichir la page affichée
                // si on est sur la mm page
                if (this.gdViewer.CurrentPage != posData.PageNum)
                {
                    this.gdViewer.DisplayPage(posData.PageNum);
                }

                return this.NavigateToPositionOnCurrentPage(posData.Top, posData.AbsoluteTop);
            }
            finally
            {
                this.UnlockViewer();
            }
        }


        /// <summary>
        /// Pour un DET et un BPX, centre le document is le texte sélection est visible.
        /// </summary>
        private bool NavigateToPositionOnCurrentPage(int docPosition, bool absoluteTop)
        {
            try
            {
                // With docPosition 500 the marker spans y 460 to 500 and x 40 to 80. The document
                // point (0, docPosition) is then converted to viewer coordinates, and its y
                // becomes the vertical scroll position.
                this.gdViewer.SetRectCoordinatesOnDocument(
                    RectLeft,
                    docPosition - RectHeight,
                    RectWidth,
                    RectHeight);

                var xViewer = 0;
                var yViewer = 0;
                this.gdViewer.CoordDocumentToViewer(0, docPosition, ref xViewer, ref yViewer);
                this.gdViewer.SetVScrollBarPosition(yViewer);
            }
            finally
            {
                // Releases one lock level taken by the calling navigation method, so the unlock
                // and redraw can happen here, before the caller's own UnlockViewer runs.
                this.UnlockViewer();
            }

            return true;
        }

        /// <summary>
        /// Si le container est vide, le panel de mise en forme du container "vide" est affiché puis le sélectionne de première page
        /// </summary>
        private void ProcessBPXObject()
        {
            // With no document info, or with no DET document (even if a BPX exists), only the
            // empty panel is shown.
            if (this._documentInfo == null)
            {
                this.EmptyContainer();
                return;
            }

            if (!this._documentInfo.HasDETDocument)
            {
                this.EmptyContainer();
                return;
            }

            this.pnlEmptyContainer.Visible = false;

            // The DET document is always shown first, so its button is disabled and BPX is offered
            // only if present.
            this.gdViewer.DisplayFromFile(this._documentInfo.DETDocument.Id);
            this.sbDET.Enabled = false;
            this.sbBPX.Enabled = this._documentInfo.HasBPXDocument;
        }
        
        private void SaveCurrentPosition()
        {
            var xViewer = 0;
            var yViewer = 0;
            // Converts the viewer's top-left corner (0, 0) into document coordinates. Despite
            // their names, xViewer and yViewer receive document values here, and that document y
            // is saved as an absolute top.
            this.gdViewer.CoordViewerToDocument(0, 0, ref xViewer, ref yViewer);

            this.SavePosition(
                this._currentDocumentType,
                new PositionData
                    {
                        PageNum = this.gdViewer.CurrentPage,
                        Top = yViewer,
                        AbsoluteTop = true,
                    });
        }

        private void SavePosition(ComDocumentType docType, PositionData posData)
        {
            // Inserts or replaces, so each document type keeps only its latest position.
            if (this._positions.ContainsKey(docType))
            {
                this._positions[docType] = posData;
            }
            else
            {
                this._positions.Add(docType, posData);
            }
        }

        /// <summary>
        /// Runs when the page box loses focus. Out-of-range input is clamped to a valid page, which
        /// is then displayed; text that is not a number puts the current page back in the box.
        /// Entering the current page does nothing.
        /// </summary>
        private void TxtboxPageNumberLeave(object sender, System.EventArgs e)
        {
            int newPage;
            // Convert.ToString turns a null EditValue into an empty string, which fails to parse
            // and restores the current page in the box.
            if (!int.TryParse(Convert.ToString(this.ntbPageNumber.EditValue), out newPage))
            {
                this.ntbPageNumber.EditValue = this._currentPage.ToString();
                return;
            }

            if (newPage < 1)
            {
                newPage = 1;
            }

            // Applied after the lower clamp. With 12 pages, 0 becomes 1 and 40 becomes 12.
            if (newPage > this._pageCount)
            {
                newPage = this._pageCount;
            }

            if (newPage == this._currentPage)
            {
                this.ntbPageNumber.EditValue = this._currentPage.ToString();
                return;
            }

            try
            {
                this.LockViewer();
                this.gdViewer.DisplayPage(newPage);
                // The new page is shown scrolled to its top.
                this.gdViewer.SetVScrollBarPosition(0);
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        private void UnlockViewer()
        {
            // The zero check makes an extra call harmless, because the count never goes negative
            // and the viewer is not unlocked or redrawn a second time.
            if (_lockViewerCount == 0)
            {
                return;
            }

            if (--_lockViewerCount == 0)
            {
                this.gdViewer.LockViewer = false;
                this.gdViewer.Redraw();
            }
        }

        private void UpdatePageCount()
        {
            // Both values are read back from the viewer, so the counter reflects what the viewer
            // actually shows.
            this._pageCount = this.gdViewer.PageCount;
            this._currentPage = this.gdViewer.CurrentPage;

            this.lcPageNumber.Text = "/ " + this._pageCount;
            this.ntbPageNumber.EditValue = this._currentPage.ToString();

            this.EnableAllPageNumberButton();
            // With 5 pages, page 1 disables First and Previous, page 5 disables Next and Last, and
            // pages 2 to 4 leave all four enabled.
            if (this._currentPage == 1)
            {
                this.sbFirst.Enabled = false;
                this.sbPrevious.Enabled = false;
            }
            else
            {
                if (this._currentPage == this._pageCount)
                {
                    this.sbLast.Enabled = false;
                    this.sbNext.Enabled = false;
                }
            }

            // Moves keyboard focus to the next control in tab order within this control, taking it
            // off whichever child had it.
            this.SelectNextControl(this, true, false, true, true);
        }

        private void cbZoom_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // When _lockZoom is set, one change is ignored and the flag is cleared. Otherwise the
            // zoom is applied, the page is scrolled to its top and focus leaves the combo box.
            if (this._lockZoom)
            {
                _lockZoom = false;
                return;
            }
            this.ApplyCurrentZoom();
            this.gdViewer.SetVScrollBarPosition(0);
            this.SelectNextControl(this, true, false, true, true);
        }

        private void gdViewer_PageChanged()
        {
            // Refreshes the counter and buttons and removes any marker. Navigation draws its
            // marker after changing page, so the marker only appears on the page it was placed on.
            this.UpdatePageCount();

            if (this.gdViewer.IsRect())
            {
                this.gdViewer.ClearRect();
            }
        }

        private void gdViewer_SizeChanged(object sender, System.EventArgs e)
        {
            // Re-applies the zoom so the fit-width and fit-height modes are recomputed for the new
            // viewer size.
            this.ApplyCurrentZoom();
        }

        private void sbBPX_Click(object sender, System.EventArgs e)
        {
            // Must run before NavigateToBPXPosition changes _currentDocumentType, so the outgoing
            // document's view is filed under its own type.
            this.SaveCurrentPosition();

            try
            {
                this.LockViewer();

                // afficher le doc le plus rapidement possible
                this.gdViewer.DisplayFromFile(this._documentInfo.BPXDocument.Id);

                // puis on pos
                this.NavigateToBPXPosition();

                // seter les boutons
                this.sbDET.Enabled = this._documentInfo.HasDETDocument;
                // Set after navigation so the final button state does not depend on the branches
                // inside NavigateToBPXPosition.
                this.sbBPX.Enabled = false;
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        private void sbDET_Click(object sender, System.EventArgs e)
        {
            // Runs first for the same reason as in sbBPX_Click: the DET view position is filed
            // under the outgoing type before the switch.
            this.SaveCurrentPosition();

            try
            {
                this.LockViewer();

                // afficher le doc le plus rapidement possible
                this.gdViewer.DisplayFromFile(this._documentInfo.DETDocument.Id);

                // puis on pos
                this.NavigateToDETPosition();

                // seter les boutons
                this.sbDET.Enabled = false;
                // Overrides whatever NavigateToDETPosition set, leaving DET disabled and BPX
                // available only when that document exists.
                this.sbBPX.Enabled = this._documentInfo.HasBPXDocument;
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        private void sbFirst_Click(object sender, System.EventArgs e)
        {
            // The four page buttons follow the same pattern: lock, move the page, scroll to its
            // top, then unlock in the finally.
            try
            {
                this.LockViewer();

                this.gdViewer.DisplayFirstPage();
                this.gdViewer.SetVScrollBarPosition(0);
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        private void sbLast_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.LockViewer();

                this.gdViewer.DisplayLastPage();
                this.gdViewer.SetVScrollBarPosition(0);
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        private void sbNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.LockViewer();

                this.gdViewer.DisplayNextPage();
                this.gdViewer.SetVScrollBarPosition(0);
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        private void sbPrevious_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.LockViewer();

                this.gdViewer.DisplayPreviousPage();
                this.gdViewer.SetVScrollBarPosition(0);
            }
            finally
            {
                this.UnlockViewer();
            }
        }

        #endregion

        #region Interface methods implementation

        /// <summary>
        /// Aller au document spécifié et positionne la vue sur l'élément correspondant à <paramref name="workItemID"/>.      
        /// Sélectionne le document sur la première page.
        /// </summary>
        /// <param name="project"> Projet concerné </param>
        /// <param name="workItemID"> Identifiant de l'élément à positionner dans la vue </param>
        /// <param name="documentType"> Type de document à afficher. Si les documents BPX et/ou DPGF sont nuls, aucun affichage. </param>
        [DispId (129)]
        public bool NavigateTo(IProject project, string workItemID, ComDocumentType documentType)
        {
            // Runs first so that _documentInfo and the empty-panel state match this project before
            // positions are read.
            Show(project);

            // The item found by external id is cast to ComPriceItem. An item without markings
            // returns false before any position is changed.
            var workItem = (ComPriceItem)((ComProject)project).BillOfQuantity.Root.FindByExternalID(workItemID);

            if (workItem.Markings.Count == 0)
            {
                return false;
            }

            this.InitItemPositions(workItem);

            // A document type other than AE, BPX or DET leaves success false.
            bool success = false;
            switch (documentType)
            {
                case ComDocumentType.AE:
                    success = this.NavigateToAEPosition();
                    break;
                case ComDocumentType.BPX:
                    success = this.NavigateToBPXPosition();
                    break;
                case ComDocumentType.DET:
                    success = this.NavigateToDETPosition();
                    break;
            }

            return success;
        }

        /// <summary>
        /// Affiche dans le document dans le viewer sans ce spécifier on documemnt.
        /// Sélectionne le document sur la première page.
        /// </summary>
        /// <param name="project"> Projet contenant les dossiers</param>
        [DispId (128)]
        public void Show(IProject project)
        {
            // Returns early only when project.Id equals _lastProjectId and no document info is
            // held. Otherwise the store is reopened and the display rebuilt.
            if ((project.Id == this._lastProjectId) && (this._documentInfo == null))
            {
                return;
            }

            IStore store = new StoreFactory().GetStoreFromPath(project.Id);
            if (store == null)
            {
                // Clearing both fields makes ProcessBPXObject show the empty panel.
                this._documentContainer = null;
                this._documentInfo = null;
            }
            else
            {
                this._documentContainer = store.Root;
                this._documentInfo = DocumentViewerUtils.GetBPXObjectFromIContainer(this._documentContainer);
            }

            this.ProcessBPXObject();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Closes the viewer's document on both disposing paths, before the designer components
            // are released.
            this.gdViewer.CloseDocument();

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. Besides sizes and positions, it wires the handlers this class relies
        /// on: the button clicks, the zoom change, the page box Leave, and the viewer's PageChanged
        /// and SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.sbBPX = new SimpleButton();
            this.sbDET = new SimpleButton();
            this.cbZoom = new ComboBox();
            this.sbPrevious = new SimpleButton();
            this.sbNext = new SimpleButton();
            this.sbFirst = new SimpleButton();
            this.sbLast = new SimpleButton();
            this.pnlEmptyContainer = new XtraScrollableControl();
            this.lblEmptyContainer = new LabelControl();
            this.gdViewer = new GdPicture.GdViewer();
            this.lcPageNumber = new LabelControl();
            this.ntbPageNumber = new NumericTextBox();
            this.pnlEmptyContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbPageNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbBPX
            // 
            this.sbBPX.AccessibleDescription = "";
            this.sbBPX.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.sbBPX.Location = new Point(3, 389);
            this.sbBPX.Name = "sbBPX";
            this.sbBPX.Size = new Size(54, 24);
            this.sbBPX.TabIndex = 2;
            this.sbBPX.Text = "BPX";
            this.sbBPX.Click += new System.EventHandler(this.sbBPX_Click);
            // 
            // sbDET
            // 
            this.sbDET.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.sbDET.Location = new Point(63, 389);
            this.sbDET.Name = "sbDET";
            this.sbDET.Size = new Size(54, 24);
            this.sbDET.TabIndex = 3;
            this.sbDET.Text = "DET";
            this.sbDET.Click += new System.EventHandler(this.sbDET_Click);
            // 
            // cbZoom
            // 
            this.cbZoom.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cbZoom.DisplayMember = "Name";
            this.cbZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbZoom.FormattingEnabled = true;
            this.cbZoom.Location = new Point(495, 391);
            this.cbZoom.Name = "cbZoom";
            this.cbZoom.Size = new Size(102, 21);
            this.cbZoom.TabIndex = 9;
            this.cbZoom.ValueMember = "Value";
            this.cbZoom.SelectedValueChanged += new System.EventHandler(this.cbZoom_SelectedValueChanged);
            // 
            // sbPrevious
            // 
            this.sbPrevious.Anchor = AnchorStyles.Bottom;
            this.sbPrevious.Location = new Point(227, 391);
            this.sbPrevious.Name = "sbPrevious";
            this.sbPrevious.Size = new Size(20, 20);
            this.sbPrevious.TabIndex = 5;
            this.sbPrevious.Text = "<";
            this.sbPrevious.Click += new System.EventHandler(this.sbPrevious_Click);
            // 
            // sbNext
            // 
            this.sbNext.Anchor = AnchorStyles.Bottom;
            this.sbNext.Location = new Point(338, 391);
            this.sbNext.Name = "sbNext";
            this.sbNext.Size = new Size(20, 20);
            this.sbNext.TabIndex = 7;
            this.sbNext.Text = ">";
            this.sbNext.Click += new System.EventHandler(this.sbNext_Click);
            // 
            // sbFirst
            // 
            this.sbFirst.Anchor = AnchorStyles.Bottom;
            this.sbFirst.Location = new Point(194, 391);
            this.sbFirst.Name = "sbFirst";
            this.sbFirst.Size = new Size(29, 20);
            this.sbFirst.TabIndex = 4;
            this.sbFirst.Text = "<<";
            this.sbFirst.Click += new System.EventHandler(this.sbFirst_Click);
            // 
            // sbLast
            // 
            this.sbLast.Anchor = AnchorStyles.Bottom;
            this.sbLast.Location = new Point(364, 391);
            this.sbLast.Name = "sbLast";
            this.sbLast.Size = new Size(29, 20);
            this.sbLast.TabIndex = 8;
            this.sbLast.Text = ">>";
            this.sbLast.Click += new System.EventHandler(this.sbLast_Click);
            // 
            // pnlEmptyContainer
            // 
            this.pnlEmptyContainer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlEmptyContainer.Controls.Add(this.lblEmptyContainer);
            this.pnlEmptyContainer.Location = new Point(0, 0);
            this.pnlEmptyContainer.Name = "pnlEmptyContainer";
            this.pnlEmptyContainer.Size = new Size(600, 420);
            this.pnlEmptyContainer.TabIndex = 0;
            this.pnlEmptyContainer.Visible = false;
            // 
            // lblEmptyContainer
            // 
            this.lblEmptyContainer.Anchor = AnchorStyles.None;
            this.lblEmptyContainer.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblEmptyContainer.Appearance.Options.UseFont = true;
            this.lblEmptyContainer.Location = new Point(98, 202);
            this.lblEmptyContainer.Name = "lblEmptyContainer";
            this.lblEmptyContainer.Size = new Size(397, 13);
            this.lblEmptyContainer.TabIndex = 0;
            this.lblEmptyContainer.Text = "Le dossier passé en paramètre ne contient pas de fichier DET ou BPX";
            // 
            // gdViewer
            // 
            this.gdViewer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gdViewer.AnimateGIF = false;
            this.gdViewer.BackColor = Color.Black;
            this.gdViewer.BackgroundImage = null;
            this.gdViewer.BackgroundImageLayout = ImageLayout.None;
            this.gdViewer.ContinuousViewMode = false;
            this.gdViewer.Cursor = Cursors.Default;
            this.gdViewer.DisplayQuality = GdPicture.DisplayQuality.DisplayQualityBilinear;
            this.gdViewer.DisplayQualityAuto = true;
            this.gdViewer.DocumentAlignment = GdPicture.ViewerDocumentAlignment.DocumentAlignmentMiddleCenter;
            this.gdViewer.DocumentPosition = GdPicture.ViewerDocumentPosition.DocumentPositionMiddleCenter;
            this.gdViewer.EnableMenu = false;
            this.gdViewer.EnableMouseWheel = true;
            this.gdViewer.ForceScrollBars = false;
            this.gdViewer.ForceTemporaryModeForImage = false;
            this.gdViewer.ForceTemporaryModeForPDF = false;
            this.gdViewer.ForeColor = Color.Black;
            this.gdViewer.Gamma = 1F;
            this.gdViewer.IgnoreDocumentResolution = true;
            this.gdViewer.KeepDocumentPosition = false;
            this.gdViewer.Location = new Point(3, 3);
            this.gdViewer.LockViewer = false;
            this.gdViewer.MouseButtonForMouseMode = GdPicture.MouseButton.MouseButtonLeft;
            this.gdViewer.MouseMode = GdPicture.ViewerMouseMode.MouseModePan;
            this.gdViewer.MouseWheelMode = GdPicture.ViewerMouseWheelMode.MouseWheelModeZoom;
            this.gdViewer.Name = "gdViewer";
            this.gdViewer.OptimizeDrawingSpeed = true;
            this.gdViewer.PdfDisplayFormField = true;
            this.gdViewer.PDFShowDialogForPassword = true;
            this.gdViewer.RectBorderColor = Color.DarkOrange;
            this.gdViewer.RectBorderSize = 10;
            this.gdViewer.RectIsEditable = false;
            this.gdViewer.RegionsAreEditable = false;
            this.gdViewer.ScrollBars = true;
            this.gdViewer.ScrollLargeChange = ((short)(50));
            this.gdViewer.ScrollSmallChange = ((short)(1));
            this.gdViewer.SilentMode = true;
            this.gdViewer.Size = new Size(594, 380);
            this.gdViewer.TabIndex = 1;
            this.gdViewer.Zoom = 1D;
            this.gdViewer.ZoomCenterAtMousePosition = false;
            this.gdViewer.ZoomMode = GdPicture.ViewerZoomMode.ZoomMode100;
            this.gdViewer.ZoomStep = 25;
            this.gdViewer.PageChanged += new GdPicture.GdViewer.PageChangedEventHandler(this.gdViewer_PageChanged);
            this.gdViewer.SizeChanged += new System.EventHandler(this.gdViewer_SizeChanged);
            // 
            // lcPageNumber
            // 
            this.lcPageNumber.Anchor = AnchorStyles.Bottom;
            this.lcPageNumber.Location = new Point(297, 395);
            this.lcPageNumber.Name = "lcPageNumber";
            this.lcPageNumber.Size = new Size(28, 13);
            this.lcPageNumber.TabIndex = 0;
            this.lcPageNumber.Text = "label1";
            // 
            // ntbPageNumber
            // 
            this.ntbPageNumber.Anchor = AnchorStyles.Bottom;
            this.ntbPageNumber.Location = new Point(253, 391);
            this.ntbPageNumber.MaxPage = 0;
            this.ntbPageNumber.Name = "ntbPageNumber";
            this.ntbPageNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.ntbPageNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ntbPageNumber.Size = new Size(38, 22);
            this.ntbPageNumber.TabIndex = 6;
            this.ntbPageNumber.Leave += new System.EventHandler(this.TxtboxPageNumberLeave);
            // 
            // DocumentViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gdViewer);
            this.Controls.Add(this.ntbPageNumber);
            this.Controls.Add(this.lcPageNumber);
            this.Controls.Add(this.sbLast);
            this.Controls.Add(this.sbFirst);
            this.Controls.Add(this.sbNext);
            this.Controls.Add(this.sbPrevious);
            this.Controls.Add(this.cbZoom);
            this.Controls.Add(this.sbDET);
            this.Controls.Add(this.sbBPX);
            this.Controls.Add(this.pnlEmptyContainer);
            this.Name = "DocumentViewer";
            this.Size = new Size(600, 420);
            this.pnlEmptyContainer.ResumeLayout(false);
            this.pnlEmptyContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbPageNumber.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Class membres

        /// <summary>
        /// A saved place in one document: a 1-based page and a vertical document coordinate.
        /// </summary>
        private class PositionData
        {
            /// <summary>
            /// One shared instance is returned by GetPosition and stored by InitItemPosition. Its
            /// properties are settable, so changing them would alter the default for every document
            /// type.
            /// </summary>
            public static readonly PositionData Default = new PositionData
                                                              {
                                                                  PageNum = 1, 
                                                                  Top = 0, 
                                                                  AbsoluteTop = false
                                                              };

            /// <summary>
            /// défini si on utilise la valeur absolu de top dans les coordonnées du document
            /// ou si on décale de Document.Label.Top
            /// </summary>
            public bool AbsoluteTop { get; set; }

            /// <summary>
            /// Passed to DisplayPage and compared with the viewer's CurrentPage, so it is 1-based.
            /// </summary>
            public int PageNum { get; set; }

            /// <summary>
            /// Vertical document coordinate used both as the bottom edge of the marker and as the
            /// scroll target.
            /// </summary>
            public int Top { get; set; }
        }
        #endregion
    }
}
