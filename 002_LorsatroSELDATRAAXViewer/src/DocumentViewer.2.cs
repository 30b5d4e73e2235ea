/*
 * Hosts a COM-visible viewer control that shows a project's DET document and, when one exists, its
 * BPX document, and scrolls to where a work item is marked. Show loads the project's store and
 * document info and displays the DET document. NavigateTo then fills a saved position for each
 * document type from the item's markings and jumps to the requested one, drawing a highlight
 * rectangle there. Switching between DET and BPX first records the current view, so switching back
 * returns to it. Viewer calls are wrapped in a counted lock so the redraw happens when the count
 * drops back to zero.
 */
namespace Lorsatro.SELDATRA.AXViewer
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;
  using Microsoft.Win32;
  using Lorsatro.Controls;
  using Lorsatro.SELDATRA.Api;
  using Lorsatro.SELDATRA.Processing;
  using Lorsatro.SELDATRA.Processing.Domain;
  using Lorsatro.SELDATRA.Storage;
  using Lorsatro.SELDATRA.UI;
  using Lorsatro.Zalvatro.Domain;
  using Lorsatro.UI;
  using DevExpress.Utils;

  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId(ProgId)]
  [Guid("713C7960-0964-4d42-B771-D1AF99C0EBC7")]
  public partial class DocumentViewer : EdiUserControl, IDocumentViewer, IView
  {
    #region Constants

    private const string LicenseKey = "YOUR-GDPICTURE-LICENSE-KEY";
    private const string ProgId = "SELDATRA.DocumentViewer";
    /// <summary>
    /// Size of the highlight rectangle drawn just above a marked position, in document coordinates;
    /// RectLeft is its x offset.
    /// </summary>
    private const int RectHeight = 40;
    private const int RectLeft = 40;
    private const int RectWidth = 40;

    #endregion Constants

    #region Attributes

    /// <summary>
    /// Last view position for each document type. InitItemPositions clears and refills it for each
    /// navigated item, and SaveCurrentPosition overwrites an entry when the user switches
    /// documents.
    /// </summary>
    private readonly Dictionary<ComDocumentType, PositionData> _positions = new Dictionary<ComDocumentType, PositionData>();
    private string _lastProjectId;
    /// <summary>
    /// Document type navigated to last; SaveCurrentPosition stores the current view under this key.
    /// </summary>
    private ComDocumentType _currentDocumentType;
    private int _currentPage;
    private IContainer _documentContainer;
    private BPXObject _documentInfo;
    /// <summary>
    /// Nesting depth of LockViewer calls; the viewer is unlocked and redrawn only when it falls
    /// back to zero.
    /// </summary>
    private int _lockViewerCount;
    /// <summary>
    /// When set, the next zoom selection change is skipped once and the flag is cleared.
    /// </summary>
    private bool _lockZoom;
    private int _pageCount;

    #endregion Attributes

    #region Inner classes

    /// <summary>
    /// A page plus a vertical document offset. AbsoluteTop is true when the value was captured from
    /// the viewer and false when it came from a marking or the default of page 1, top 0.
    /// </summary>
    private class PositionData
    {
      public static readonly PositionData Default = new PositionData { PageNum = 1, Top = 0, AbsoluteTop = false };

      public bool AbsoluteTop { get; set; }
      public int PageNum { get; set; }
      public int Top { get; set; }
    }

    #endregion Inner classes

    #region CTOR/DTOR

    public DocumentViewer()
    {
      InitializeComponent();
      InitializeDocumentViewer();
    }

    #endregion CTOR/DTOR

    #region Dispose

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The shown document is closed before the child components are disposed.
      this.gdViewer.CloseDocument();
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
    
    #region Private methods

    /// <summary>
    /// A zoom value of -1 fits the page width and 0 fits the height; any other value is applied as
    /// the zoom factor.
    /// </summary>
    private void ApplyCurrentZoom()
    {
      var zoomItem = (ZoomItem) cbZoom.SelectedItem;
      if (zoomItem.Value == -1)
        gdViewer.SetZoomWidthViewer();
      else if (zoomItem.Value == 0)
        gdViewer.SetZoomHeightViewer();
      else
        gdViewer.Zoom = zoomItem.Value;
    }

    /// <summary>
    /// Raises the panel whose label reports that no DET or BPX file was found, covering the viewer.
    /// </summary>
    private void EmptyContainer()
    {
      pnlEmptyContainer.Visible = true;
      pnlEmptyContainer.BringToFront();
    }

    private void EnableAllPageNumberButton()
    {
      sbFirst.Enabled = true;
      sbPrevious.Enabled = true;
      sbLast.Enabled = true;
      sbNext.Enabled = true;
    }

    private PositionData GetPosition(ComDocumentType docType)
    {
      // Types with no saved entry fall back to page 1 at top 0.
      return _positions.ContainsKey(docType) ? _positions[docType] : PositionData.Default;
    }

    private void InitItemPosition(ComWorkItemBase item, ComDocumentType docType)
    {
      PositionData posData;
      // Takes the first marking whose document type converts to docType; without one, the default
      // position is stored.
      var mark = item.Markings.FirstOrDefault(c => c.Document.Type == EnumConverter.From(docType));
      if (mark != null)
      {
        posData = new PositionData
        {
          PageNum = mark.PageNum,
          Top = mark.Top,
          AbsoluteTop = false
        };
      } else
        posData = PositionData.Default;
      SavePosition(docType, posData);
    }

    private void InitItemPositions(ComWorkItemBase itemToDisplay)
    {
      // Clearing first makes sure that no position from the previous item survives.
      _positions.Clear();
      InitItemPosition(itemToDisplay, ComDocumentType.BPGU);
      InitItemPosition(itemToDisplay, ComDocumentType.BPX);
      InitItemPosition(itemToDisplay, ComDocumentType.DET);
    }

    private void InitializeDocumentViewer()
    {
      _documentContainer = null;
      gdViewer.SetLicenseNumber(LicenseKey);
      EmptyContainer();
      cbZoom.DataSource = DocumentViewerUtils.ZoomModes;
      cbZoom.SelectedIndex = 7;
    }

    /// <summary>
    /// Increments the depth and locks the viewer only on the first call.
    /// </summary>
    private void LockViewer()
    {
      _lockViewerCount++;
      if (!gdViewer.LockViewer)
        gdViewer.LockViewer = true;
    }

    private bool NavigateToBPXPosition()
    {
      // Set before the checks, so BPX stays the current type even when this returns false.
      _currentDocumentType = ComDocumentType.BPX;
      if (_documentInfo == null || !_documentInfo.HasBPXDocument)
        return false;
      try
      {
        LockViewer();
        // An enabled BPX button means BPX is not on screen yet, so the file is loaded and the two
        // buttons swap state.
        if (sbBPX.Enabled)
        {
          sbDET.Enabled = true;
          sbBPX.Enabled = false;
          gdViewer.DisplayFromFile(_documentInfo.BPXDocument.Id);
        }
        var posData = GetPosition(ComDocumentType.BPX);
        // The page is compared with the page on screen, and the page display is refreshed only
        // when the mark's page differs from it.
        if (gdViewer.CurrentPage != posData.PageNum)
        {
          gdViewer.DisplayPage(posData.PageNum);
          // The toolbar's page count and current page are refreshed after the page changes.
          UpdatePageCount();
        }
        return NavigateToPositionOnCurrentPage(posData.Top, posData.AbsoluteTop);
      }
      finally
      {
        UnlockViewer();
      }
    }

    private bool NavigateToDETPosition()
    {
      _currentDocumentType = ComDocumentType.DET;
      try
      {
        LockViewer();
        if (sbDET.Enabled)
        {
          sbDET.Enabled = false;
          // The DET button is already disabled at this point, so a null document info leaves both
          // buttons off.
          if (_documentInfo == null)
            return false;
          sbBPX.Enabled = _documentInfo.HasBPXDocument;
          gdViewer.DisplayFromFile(_documentInfo.DETDocument.Id);
        }
        var posData = GetPosition(ComDocumentType.DET);
        if (gdViewer.CurrentPage != posData.PageNum)
          gdViewer.DisplayPage(posData.PageNum);
        return NavigateToPositionOnCurrentPage(posData.Top, posData.AbsoluteTop);
      }
      finally
      {
        UnlockViewer();
      }
    }

    /// <summary>
    /// Always returns true if no exception is thrown; absoluteTop is not read.
    /// </summary>
    private bool NavigateToPositionOnCurrentPage(int docPosition, bool absoluteTop)
    {
      try
      {
        // The rectangle ends at the marked position. For example, a Top of 500 gives a rectangle
        // starting at y 460.
        gdViewer.SetRectCoordinatesOnDocument(RectLeft, docPosition - RectHeight, RectHeight, RectWidth);
        int left = 0;
        int top = 0; 
        // Converts the document point (0, docPosition) to viewer coordinates so that the scrollbar
        // can be moved to it.
        gdViewer.CoordDocumentToViewer(0, docPosition, ref left, ref top);
        gdViewer.SetVScrollBarPosition(top);
      }
      finally
      {
        // Unlocks whatever the nesting depth and resets the count to 0, so the callers' later
        // UnlockViewer calls do nothing.
        if (gdViewer.LockViewer)
        {
          gdViewer.LockViewer = false;
          gdViewer.Redraw();
          _lockViewerCount = 0;
        }
      }
      return true;
    }

    private void ProcessBPXObject()
    {
      if (_documentInfo == null)
      {
        EmptyContainer();
        return;
      }
      // A DET document is required for anything to be shown; the BPX document only enables its
      // button.
      if (!_documentInfo.HasDETDocument)
      {
        EmptyContainer();
        return;
      }
      pnlEmptyContainer.Visible = false;
      gdViewer.DisplayFromFile(_documentInfo.DETDocument.Id);
      sbDET.Enabled = false;
      sbBPX.Enabled = _documentInfo.HasBPXDocument;
    }

    private void SaveCurrentPosition()
    {
      var left = 0;
      var top = 0;
      // Converting the viewer's top-left corner gives the document y currently at the top edge,
      // which is stored with the current page.
      gdViewer.CoordViewerToDocument(0, 0, ref left, ref top);
      SavePosition(_currentDocumentType, new PositionData
      {
        PageNum = gdViewer.CurrentPage,
        Top = top,
        AbsoluteTop = true
      });
    }

    private void SavePosition(ComDocumentType docType, PositionData posData)
    {
      if (_positions.ContainsKey(docType))
        _positions[docType] = posData;
      else
        _positions.Add(docType, posData);
    }

    private void TxtboxPageNumberLeave(object sender, EventArgs e)
    {
      // This runs when the box loses focus. Out of range values are clamped to a valid page, which
      // is then displayed; text that is not a number restores the current page in the box.
      int selectedPage;
      if (!int.TryParse(Convert.ToString(ntbPageNumber.EditValue), out selectedPage))
      {
        ntbPageNumber.EditValue = _currentPage.ToString();
        return;
      }
      // Example: with 12 pages, an entry of 40 becomes 12 and an entry of 0 becomes 1.
      if (selectedPage < 1)
        selectedPage = 1;
      else if (selectedPage > _pageCount)
        selectedPage = _pageCount;
      // The box is rewritten here because the clamped value may differ from what was typed.
      if (selectedPage == _currentPage)
      {
        ntbPageNumber.EditValue = _currentPage.ToString();
        return;
      }
      {
        try
        {
          LockViewer();
          gdViewer.DisplayPage(selectedPage);
          // Shows the new page from its top; the page box itself is rewritten by UpdatePageCount
          // from the PageChanged handler.
          gdViewer.SetVScrollBarPosition(0);
        } finally
        {
          UnlockViewer();
        }
      }
    }

    private void UnlockViewer()
    {
      // Calls with no matching lock are ignored, so the count never drops below zero.
      if (_lockViewerCount > 0)
        if (--_lockViewerCount == 0)
        {
          gdViewer.LockViewer = false;
          gdViewer.Redraw();
        }
    }

    private void UpdatePageCount()
    {
      _pageCount = gdViewer.PageCount;
      _currentPage = gdViewer.CurrentPage;
      lcPageNumber.Text = @"/ " + _pageCount;
      ntbPageNumber.EditValue = _currentPage.ToString();

      EnableAllPageNumberButton();
      // Example: page 1 of 5 disables First and Previous, page 5 of 5 disables Last and Next, and
      // page 3 of 5 keeps all four enabled.
      if (_currentPage == 1)
      {
        sbFirst.Enabled = false;
        sbPrevious.Enabled = false;
      }
      else if (_currentPage == _pageCount)
      {
        sbLast.Enabled = false;
        sbNext.Enabled = false;
      }
      SelectNextControl(this, true, false, true, true);
    }

    #endregion Private methods

    #region Public methods

    [ComRegisterFunction]
    public static void RegisterClass(string key)
    {
      // Strip off HKEY_CLASSES_ROOT\ from the passed key as I don't need it
      var stringBuilder = new StringBuilder(key);
      stringBuilder.Replace(@"HKEY_CLASSES_ROOT\", "");

      var type = Type.GetTypeFromProgID(ProgId);

      Console.WriteLine("ProgID={0} GUID={1}.", ProgId, type.GUID);

      var codeFile = Assembly.GetExecutingAssembly().CodeBase;
      // The class key is opened writable; if it does not exist, no entries are written.
      var ower = Registry.ClassesRoot.OpenSubKey(stringBuilder.ToString(), true);

      if (ower != null)
      {
        // An empty Control subkey is the COM registry marker for an ActiveX control.
        var control = ower.CreateSubKey(@"Control");
        if (control != null)
          control.Close();

        // Next create the CodeBase entry - needed if not 
        // string named and GACced. 
        var key2 = ower.OpenSubKey(@"InprocServer32", true);
        if (key2 != null)
        {
          key2.SetValue(@"CodeBase", codeFile);
          key2.Close();
        }

        ower.Close();
      }
    }

    [ComUnregisterFunction]
    public static void UnregisterClass(string key)
    {
      // Strip off HKEY_CLASSES_ROOT\ from the passed key as I don't need it
      var stringBuilder = new StringBuilder(key);
      stringBuilder.Replace(@"HKEY_CLASSES_ROOT\", "");

      // Open HKCR\CLSID\{guid} for write access
      var ower = Registry.ClassesRoot.OpenSubKey(stringBuilder.ToString(), true);

      if (ower != null)
      {
        // Passing false stops an exception when the subkey or value is already gone.
        ower.DeleteSubKey(@"Control", false);
        var key2 = ower.OpenSubKey(@"InprocServer32", true);
        if (key2 != null)
        {
          key2.DeleteValue(@"CodeBase", false);
          key2.Close();
        }
        ower.Close();
      }
    }

    public void ShowMarkingButtons(bool show)
    {
      sbDET.Visible = show;
      sbBPX.Visible=show;
    }

    #endregion Public methods

    private void cbZoom_SelectedValueChanged(object sender, EventArgs e)
    {
      if (_lockZoom)
      {
        _lockZoom = false;
        return;
      }

      // After a zoom change the view returns to the top of the page.
      ApplyCurrentZoom();
      gdViewer.SetVScrollBarPosition(0);
      SelectNextControl(this, true, false, true, true);
    }

    private void gdViewer_PageChanged()
    {
      UpdatePageCount();
      // Removes the highlight rectangle so it is not left over the new page.
      if (gdViewer.IsRect())
        gdViewer.ClearRect();
    }

    private void gdViewer_SizeChanged(object sender, EventArgs e)
    {
      // Reapplied so fit-width and fit-height modes follow the new viewer size.
      ApplyCurrentZoom();
    }

    #region Buttons events

    private void sbDET_Click(object sender, EventArgs e)
    {
      // The view of the document being left is saved before the other document is loaded.
      SaveCurrentPosition();
      try
      {
        LockViewer();
        gdViewer.DisplayFromFile(_documentInfo.DETDocument.Id);
        NavigateToDETPosition();
        sbDET.Enabled = false;
        sbBPX.Enabled = _documentInfo.HasBPXDocument;
      }
      finally
      {
        UnlockViewer();
      }
    }

    private void sbBPX_Click(object sender, EventArgs e)
    {
      SaveCurrentPosition();
      try
      {
        LockViewer();
        gdViewer.DisplayFromFile(_documentInfo.BPXDocument.Id);
        NavigateToBPXPosition();
        sbDET.Enabled = _documentInfo.HasDETDocument;
        sbBPX.Enabled = false;
      }
      finally
      {
        UnlockViewer();
      }
    }

    private void sbFirst_Click(object sender, EventArgs e)
    {
      try
      {
        LockViewer();
        gdViewer.DisplayFirstPage();
        // Each page button shows its page from the top.
        gdViewer.SetVScrollBarPosition(0);
      }
      finally
      {
        UnlockViewer();
      }
    }

    private void sbLast_Click(object sender, EventArgs e)
    {
      try
      {
        LockViewer();
        gdViewer.DisplayLastPage();
        gdViewer.SetVScrollBarPosition(0);
      }
      finally
      {
        UnlockViewer();
      }
    }

    private void sbNext_Click(object sender, EventArgs e)
    {
      try
      {
        LockViewer();
        gdViewer.DisplayNextPage();
        gdViewer.SetVScrollBarPosition(0);
      }
      finally
      {
        UnlockViewer();
      }
    }

    private void sbPrevious_Click(object sender, EventArgs e)
    {
      try
      {
        LockViewer();
        gdViewer.DisplayPreviousPage();
        gdViewer.SetVScrollBarPosition(0);
      }
      finally
      {
        UnlockViewer();
      }
    }

    #endregion Buttons events

    [DispId(129)]
    public bool NavigateTo(IProject project, string workItemID, ComDocumentType documentType)
    {
      // Loads the project first, so the document info used by the navigation methods is current.
      Show(project);

      //Chargement du marquage de l'article
      var itemToDisplay = (ComPriceItem)((ComProject)project).BillOfQuantity.Root.FindByExternalID(workItemID);
      // An item without markings returns false before the saved positions are reset.
      if (itemToDisplay.Markings.Count == 0)
        return false;

      InitItemPositions(itemToDisplay);

      bool result = false;
      
      // Document types not listed here return false.
      switch (documentType)
      {
        case ComDocumentType.DET:
          result = NavigateToDETPosition();
          break;
        case ComDocumentType.BPX:
          result = NavigateToBPXPosition();
          break;
        case ComDocumentType.BPGU:
          result = NavigateToAEPosition();
          break;
      }
      return result;
    }

    [DispId(128)]
    public void Show(IProject project)
    {
      if (project.Id == _lastProjectId && _documentInfo == null)
        return;

      //Chargement du repertoire du projet
      IStore projectFolder = new StoreFactory().GetStoreFromPath(project.Id);
      // With no store for the project path, the document info is cleared and ProcessBPXObject
      // shows the empty panel.
      if (projectFolder == null)
      {
        _documentContainer = null;
        _documentInfo = null;
      }
      else
      {
        _documentContainer = projectFolder.Root;

        //Chargement des documents du projet
        _documentInfo = DocumentViewerUtils.GetBPXObjectFromIContainer(_documentContainer);
      }

      // affichage du document
      ProcessBPXObject();
    }

    /// <summary>
    /// The explicit interface member forwards to the base control's Wait.
    /// </summary>
    void IView.Wait(bool wait)
    {
      base.Wait(wait);
    }
  }
}
