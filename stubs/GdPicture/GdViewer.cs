// Stand-in for GdPicture.NET's GdViewer control: shows one page at a time of an image or multi-page TIFF
// file (System.Drawing), or blank pages of a PDF's page count and size, since no served package renders
// PDF here. Zoom, fit to width or height, scrolling, page navigation, the coordinate conversions and the
// highlight rectangle are plain arithmetic on the page size. Document units are the page's pixels
// (PDF: points at 96 dpi); viewer units are pixels of the visible area, (0,0) at its top-left corner.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GdPicture
{
	public enum DisplayQuality { DisplayQualityBilinear = 1 }

	public enum ViewerDocumentAlignment { DocumentAlignmentMiddleCenter = 2 }

	public enum ViewerDocumentPosition { DocumentPositionMiddleCenter = 2 }

	public enum MouseButton { MouseButtonLeft = 1 }

	public enum ViewerMouseMode { MouseModePan = 2 }

	public enum ViewerMouseWheelMode { MouseWheelModeZoom = 1 }

	public enum ViewerZoomMode { ZoomMode100 = 1 }

	public class GdViewer : ScrollableControl
	{
		private static readonly Size A4 = new Size(794, 1123);
		private readonly List<Size> _pageSizes = new List<Size>();
		private Image _image;
		private Bitmap _page;
		private int _currentPage;
		private double _zoom = 1;
		/// <summary>'W' fits the width, 'H' the height, '\0' keeps the zoom.</summary>
		private char _fit;
		private Rectangle? _rect;

		public GdViewer()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			AutoScroll = true;
			RectBorderColor = Color.Red;
			RectBorderSize = 1;
		}

		public delegate void PageChangedEventHandler();

		/// <summary>Raised when another page is shown, a document's first page included.</summary>
		public event PageChangedEventHandler PageChanged;

		public bool AnimateGIF { get; set; }
		public bool ContinuousViewMode { get; set; }
		public DisplayQuality DisplayQuality { get; set; }
		public bool DisplayQualityAuto { get; set; }
		public ViewerDocumentAlignment DocumentAlignment { get; set; }
		public ViewerDocumentPosition DocumentPosition { get; set; }
		public bool EnableMenu { get; set; }
		public bool EnableMouseWheel { get; set; }
		public bool ForceScrollBars { get; set; }
		public bool ForceTemporaryModeForImage { get; set; }
		public bool ForceTemporaryModeForPDF { get; set; }
		public float Gamma { get; set; }
		public bool IgnoreDocumentResolution { get; set; }
		public bool KeepDocumentPosition { get; set; }
		public MouseButton MouseButtonForMouseMode { get; set; }
		public ViewerMouseMode MouseMode { get; set; }
		public ViewerMouseWheelMode MouseWheelMode { get; set; }
		public bool OptimizeDrawingSpeed { get; set; }
		public bool PdfDisplayFormField { get; set; }
		public bool PDFShowDialogForPassword { get; set; }
		public Color RectBorderColor { get; set; }
		public int RectBorderSize { get; set; }
		public bool RectIsEditable { get; set; }
		public bool RegionsAreEditable { get; set; }
		public bool ScrollBars { get; set; }
		public short ScrollLargeChange { get; set; }
		public short ScrollSmallChange { get; set; }
		public bool SilentMode { get; set; }
		public bool ZoomCenterAtMousePosition { get; set; }
		public ViewerZoomMode ZoomMode { get; set; }
		public int ZoomStep { get; set; }

		/// <summary>While true the viewer is not repainted; Redraw paints it.</summary>
		public bool LockViewer { get; set; }

		public int PageCount
		{
			get { return _pageSizes.Count; }
		}

		/// <summary>1-based; 0 when no document is open.</summary>
		public int CurrentPage
		{
			get { return _currentPage; }
		}

		public double Zoom
		{
			get { return _zoom; }
			set
			{
				_fit = '\0';
				_zoom = value > 0 ? value : 1;
				UpdateView();
			}
		}

		private Size PageSize
		{
			get { return _currentPage > 0 ? _pageSizes[_currentPage - 1] : Size.Empty; }
		}

		public void SetLicenseNumber(string licenseNumber)
		{
		}

		/// <summary>Opens a PDF (blank pages) or an image/TIFF; a file that cannot be read leaves the viewer empty.</summary>
		public void DisplayFromFile(string path)
		{
			CloseDocument();
			try
			{
				var bytes = File.ReadAllBytes(path);
				if (bytes.Length > 4 && Encoding.ASCII.GetString(bytes, 0, 5) == "%PDF-")
					_pageSizes.AddRange(PdfPages(Encoding.GetEncoding("ISO-8859-1").GetString(bytes)));
				else
				{
					_image = Image.FromStream(new MemoryStream(bytes));
					int frames = _image.FrameDimensionsList.Length == 0 ? 1 : _image.GetFrameCount(FrameDimension.Page);
					for (int i = 0; i < frames; i++)
					{
						if (frames > 1)
							_image.SelectActiveFrame(FrameDimension.Page, i);
						_pageSizes.Add(_image.Size);
					}
				}
			}
			catch (Exception)
			{
				CloseDocument();
				return;
			}
			ShowPage(1);
		}

		public void DisplayPage(int page)
		{
			if (page >= 1 && page <= PageCount && page != _currentPage)
				ShowPage(page);
		}

		public void DisplayFirstPage()
		{
			DisplayPage(1);
		}

		public void DisplayPreviousPage()
		{
			DisplayPage(_currentPage - 1);
		}

		public void DisplayNextPage()
		{
			DisplayPage(_currentPage + 1);
		}

		public void DisplayLastPage()
		{
			DisplayPage(PageCount);
		}

		public void SetZoomWidthViewer()
		{
			_fit = 'W';
			UpdateView();
		}

		public void SetZoomHeightViewer()
		{
			_fit = 'H';
			UpdateView();
		}

		public void SetRectCoordinatesOnDocument(int left, int top, int width, int height)
		{
			_rect = new Rectangle(left, top, width, height);
			Repaint();
		}

		public bool IsRect()
		{
			return _rect.HasValue;
		}

		public void ClearRect()
		{
			_rect = null;
			Repaint();
		}

		public void CoordDocumentToViewer(int documentX, int documentY, ref int viewerX, ref int viewerY)
		{
			var page = PageBounds();
			viewerX = page.X + (int)Math.Round(documentX * _zoom);
			viewerY = page.Y + (int)Math.Round(documentY * _zoom);
		}

		public void CoordViewerToDocument(int viewerX, int viewerY, ref int documentX, ref int documentY)
		{
			var page = PageBounds();
			documentX = (int)Math.Round((viewerX - page.X) / _zoom);
			documentY = (int)Math.Round((viewerY - page.Y) / _zoom);
		}

		public void SetVScrollBarPosition(int position)
		{
			AutoScrollPosition = new Point(-AutoScrollPosition.X, Math.Max(0, position));
			Repaint();
		}

		public void Redraw()
		{
			Invalidate();
			Update();
		}

		public void CloseDocument()
		{
			_page?.Dispose();
			_page = null;
			_image?.Dispose();
			_image = null;
			_pageSizes.Clear();
			_currentPage = 0;
			_rect = null;
			AutoScrollMinSize = Size.Empty;
			Repaint();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (_currentPage == 0)
				return;
			var page = PageBounds();
			e.Graphics.FillRectangle(Brushes.White, page);
			if (_page != null)
			{
				e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
				e.Graphics.DrawImage(_page, page);
			}
			if (_rect.HasValue)
			{
				var r = _rect.Value;
				int x = 0, y = 0;
				CoordDocumentToViewer(r.X, r.Y, ref x, ref y);
				using (var pen = new Pen(RectBorderColor, RectBorderSize))
					e.Graphics.DrawRectangle(pen, x, y, (int)(r.Width * _zoom), (int)(r.Height * _zoom));
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (_fit != '\0')
				UpdateView();
		}

		private void ShowPage(int page)
		{
			_currentPage = page;
			_page?.Dispose();
			_page = null;
			if (_image != null)
			{
				if (PageCount > 1)
					_image.SelectActiveFrame(FrameDimension.Page, page - 1);
				_page = new Bitmap(_image);
			}
			AutoScrollPosition = Point.Empty;
			UpdateView();
			PageChanged?.Invoke();
		}

		/// <summary>Applies the fit mode to the zoom and sizes the scrollable area to the zoomed page.</summary>
		private void UpdateView()
		{
			var size = PageSize;
			if (size.Width > 0 && size.Height > 0)
			{
				if (_fit == 'W')
					_zoom = (double)(ClientSize.Width - SystemInformation.VerticalScrollBarWidth) / size.Width;
				else if (_fit == 'H')
					_zoom = (double)ClientSize.Height / size.Height;
				if (_zoom <= 0)
					_zoom = 1;
			}
			AutoScrollMinSize = new Size((int)(size.Width * _zoom), (int)(size.Height * _zoom));
			Repaint();
		}

		/// <summary>
		/// The zoomed page in viewer units: centred when it fits beside a scroll bar (whether or not the
		/// client size leaves the bar out), else scrolled.
		/// </summary>
		private Rectangle PageBounds()
		{
			var size = PageSize;
			int width = (int)(size.Width * _zoom), height = (int)(size.Height * _zoom);
			int roomX = ClientSize.Width - SystemInformation.VerticalScrollBarWidth, roomY = ClientSize.Height - SystemInformation.HorizontalScrollBarHeight;
			int x = width <= roomX ? (roomX - width) / 2 : AutoScrollPosition.X;
			int y = height <= roomY ? (roomY - height) / 2 : AutoScrollPosition.Y;
			return new Rectangle(x, y, width, height);
		}

		private void Repaint()
		{
			if (!LockViewer)
				Invalidate();
		}

		/// <summary>One size per page object of the PDF, from its MediaBox or else the first one found (A4 if none).</summary>
		private static IEnumerable<Size> PdfPages(string pdf)
		{
			var box = new Regex(@"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
			var first = box.Match(pdf);
			var pages = Regex.Matches(pdf, @"/Type\s*/Page(?![a-zA-Z])");
			var sizes = new List<Size>();
			foreach (Match page in pages)
			{
				int start = Math.Max(0, pdf.LastIndexOf(" obj", page.Index, StringComparison.Ordinal));
				int end = pdf.IndexOf("endobj", page.Index, StringComparison.Ordinal);
				var own = box.Match(pdf.Substring(start, (end < 0 ? pdf.Length : end) - start));
				sizes.Add(PointsToPixels(own.Success ? own : first));
			}
			if (sizes.Count == 0)
				sizes.Add(PointsToPixels(first));
			return sizes;
		}

		private static Size PointsToPixels(Match box)
		{
			if (!box.Success)
				return A4;
			Func<int, double> v = i => double.Parse(box.Groups[i].Value, CultureInfo.InvariantCulture);
			return new Size((int)Math.Round((v(3) - v(1)) * 96 / 72), (int)Math.Round((v(4) - v(2)) * 96 / 72));
		}
	}
}
