// Stand-in for DevExpress's LabelControl and its view info: a WinForms Label that sizes itself
// (horizontally, or in height for a fixed width), draws formatted text when AllowHtmlString is set,
// an image before the text, and a line after it when LineVisible is set.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	/// <summary>
	/// This stub has only two values, while DevExpress's ImageAlignToText also has values for
	/// placing the image at the other left, right, top and bottom positions around the text.
	/// </summary>
	public enum ImageAlignToText { None, LeftTop }

	/// <summary>
	/// The LabelControl in DevExpress derives from its BaseStyleControl. This one derives from the
	/// WinForms Label, so Label's own members also exist here.
	/// </summary>
	public class LabelControl : Label
	{
		private BaseStyleControlViewInfo _viewInfo;
		private bool _allowHtmlString;
		private LabelAutoSizeMode _autoSizeMode;
		private bool _lineVisible;
		private bool _adjusting;
		private bool _widthGiven;

		public LabelControl()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += OnAppearanceChanged;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public AppearanceObject Appearance { get; private set; }

		public bool AllowHtmlString
		{
			get { return _allowHtmlString; }
			set { _allowHtmlString = value; AdjustSize(); }
		}

		public LabelAutoSizeMode AutoSizeMode
		{
			get { return _autoSizeMode; }
			set { _autoSizeMode = value; AdjustSize(); }
		}

		public bool LineVisible
		{
			get { return _lineVisible; }
			set { _lineVisible = value; Invalidate(); }
		}

		/// <summary>
		/// This stub stores the value but never reads it. Draw always puts the image at the top
		/// left inside the padding, with the text after it. DevExpress places the image by this
		/// setting, and with None by the appearance's image alignment.
		/// </summary>
		public ImageAlignToText ImageAlignToText { get; set; }

		/// <summary>Default sizes horizontally.</summary>
		protected LabelAutoSizeMode RealAutoSizeMode
		{
			get { return _autoSizeMode == LabelAutoSizeMode.Default ? LabelAutoSizeMode.Horizontal : _autoSizeMode; }
		}

		protected BaseStyleControlViewInfo ViewInfo
		{
			get { return _viewInfo ?? (_viewInfo = CreateViewInfo()); }
		}

		protected virtual BaseStyleControlViewInfo CreateViewInfo()
		{
			return new LabelControlViewInfo(this);
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			var viewInfo = (LabelControlViewInfo)ViewInfo;
			var mode = RealAutoSizeMode;
			int width = proposedSize.Width <= 1 || proposedSize.Width == int.MaxValue ? Width : proposedSize.Width;
			viewInfo.UpdatePaintAppearance();
			var size = viewInfo.CalcContentSizeByTextSize(viewInfo.CalcTextSize(viewInfo.DisplayText, true, mode, width - Padding.Horizontal));
			size = new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
			return mode == LabelAutoSizeMode.Horizontal ? size : new Size(width, size.Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			((LabelControlViewInfo)ViewInfo).Draw(e.Graphics);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			AdjustSize();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			AdjustSize();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (RealAutoSizeMode == LabelAutoSizeMode.Vertical)
				AdjustSize();
		}

		private void OnAppearanceChanged(object sender, EventArgs e)
		{
			if (Appearance.Font != null && !Equals(Font, Appearance.Font))
				Font = Appearance.Font;
			AdjustSize();
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (!_adjusting && (specified & BoundsSpecified.Width) != 0)
				_widthGiven = true;
			base.SetBoundsCore(x, y, width, height, specified);
		}

		/// <summary>
		/// Horizontal takes the text's size; Vertical keeps the width and takes the text's height, or takes
		/// the text's size on one line while no width was given.
		/// </summary>
		private void AdjustSize()
		{
			Invalidate();
			if (_adjusting || Appearance == null)
				return;
			_adjusting = true;
			try
			{
				if (RealAutoSizeMode == LabelAutoSizeMode.Horizontal)
					Size = GetPreferredSize(Size.Empty);
				else if (RealAutoSizeMode == LabelAutoSizeMode.Vertical && !_widthGiven)
				{
					var viewInfo = (LabelControlViewInfo)ViewInfo;
					viewInfo.UpdatePaintAppearance();
					var size = viewInfo.CalcContentSizeByTextSize(viewInfo.CalcTextSize(viewInfo.DisplayText, true, LabelAutoSizeMode.Horizontal, 0));
					Size = new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
				}
				else if (RealAutoSizeMode == LabelAutoSizeMode.Vertical)
					Height = GetPreferredSize(new Size(Width, 0)).Height;
			}
			finally
			{
				_adjusting = false;
			}
		}
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public class BaseStyleControlViewInfo
	{
		public BaseStyleControlViewInfo(Control owner)
		{
			OwnerControl = owner;
		}

		public Control OwnerControl { get; private set; }
	}

	/// <summary>Measures and draws a LabelControl: image at the top left, then the text, then the line.</summary>
	public class LabelControlViewInfo : BaseStyleControlViewInfo
	{
		private const int ImageGap = 4;

		public LabelControlViewInfo(LabelControl owner) : base(owner)
		{
		}

		public LabelControl Owner
		{
			get { return (LabelControl)OwnerControl; }
		}

		protected Font PaintFont { get; private set; }
		protected Color PaintForeColor { get; private set; }

		public string DisplayText
		{
			get { return Owner.Text ?? string.Empty; }
		}

		/// <summary>The text laid out in the owner's current bounds (read by LinkLabelControl's hit test).</summary>
		public StringInfo StringInfo
		{
			get
			{
				UpdatePaintAppearance();
				var mode = Owner.AutoSizeMode == LabelAutoSizeMode.Default ? LabelAutoSizeMode.Horizontal : Owner.AutoSizeMode;
				var origin = new Point(Owner.Padding.Left + ImageOffset, Owner.Padding.Top);
				return Layout(DisplayText, true, mode, Owner.ClientSize.Width - Owner.Padding.Horizontal - ImageOffset, origin);
			}
		}

		private int ImageOffset
		{
			get { return Owner.Appearance.Image == null ? 0 : Owner.Appearance.Image.Width + ImageGap; }
		}

		public virtual void UpdatePaintAppearance()
		{
			PaintFont = Owner.Font;
			PaintForeColor = Owner.Enabled ? Owner.ForeColor : SystemColors.GrayText;
		}

		/// <summary>The size of the text alone; width is the room for image and text (0 or less: unbounded).</summary>
		public Size CalcTextSize(string text, bool useHtml, LabelAutoSizeMode mode, int width)
		{
			if (PaintFont == null)
				UpdatePaintAppearance();
			return Layout(text, useHtml, mode, width - ImageOffset, Point.Empty).Size;
		}

		public Size CalcContentSizeByTextSize(Size textSize)
		{
			var image = Owner.Appearance.Image;
			return image == null ? textSize : new Size(textSize.Width + ImageOffset, Math.Max(textSize.Height, image.Height));
		}

		public virtual void Draw(Graphics g)
		{
			var image = Owner.Appearance.Image;
			if (image != null)
				g.DrawImage(image, Owner.Padding.Left, Owner.Padding.Top, image.Width, image.Height);
			var info = StringInfo;
			info.Draw(g);
			if (Owner.LineVisible)
			{
				int x = Owner.Padding.Left + ImageOffset + info.Size.Width + ImageGap;
				int y = Owner.Padding.Top + PaintFont.Height / 2;
				using (var pen = new Pen(SystemColors.ControlDark))
					g.DrawLine(pen, x, y, Owner.ClientSize.Width - Owner.Padding.Right, y);
			}
		}

		private StringInfo Layout(string text, bool useHtml, LabelAutoSizeMode mode, int width, Point origin)
		{
			var wrapOption = Owner.Appearance.TextOptions.WordWrap;
			bool wrap = width > 0 && wrapOption != WordWrap.NoWrap && (mode == LabelAutoSizeMode.Vertical || wrapOption == WordWrap.Wrap);
			var blocks = StringInfo.Parse(text, useHtml && Owner.AllowHtmlString, PaintForeColor);
			return StringInfo.Layout(blocks, PaintFont, origin, width, wrap);
		}
	}
}
