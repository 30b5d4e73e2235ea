// Stand-in for DevExpress.Utils: appearance settings, tooltips, shortcuts and the enums that SELDATRA's
// forms set. Appearance only carries values; the stand-in controls apply the font, colour and alignment.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }

	public enum WordWrap { Default, Wrap, NoWrap }

	/// <summary>
	/// Holds only two trimming modes, whereas the DevExpress Trimming enum also has None,
	/// Character, Word, EllipsisCharacter and EllipsisPath.
	/// </summary>
	public enum Trimming { Default, EllipsisWord }

	public enum DefaultBoolean { Default, True, False }

	/// <summary>
	/// Holds only Default, Right and Top, whereas the DevExpress Locations enum also has Left and
	/// Bottom.
	/// </summary>
	public enum Locations { Default, Right, Top }

	public enum GroupElementLocation { Default, AfterText }

	public class AppearanceOptions
	{
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
		public bool UseBackColor { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseImage { get; set; }
	}

	public class TextOptions
	{
		private readonly AppearanceObject _owner;
		private HorzAlignment _hAlignment;
		private WordWrap _wordWrap;

		internal TextOptions(AppearanceObject owner)
		{
			_owner = owner;
		}

		public HorzAlignment HAlignment
		{
			get { return _hAlignment; }
			set { _hAlignment = value; _owner.OnChanged(); }
		}

		public WordWrap WordWrap
		{
			get { return _wordWrap; }
			set { _wordWrap = value; _owner.OnChanged(); }
		}

		public Trimming Trimming { get; set; }
	}

	/// <summary>Font, colours and text options of a control part; Changed tells the owning control.</summary>
	public class AppearanceObject
	{
		private Font _font;
		private Image _image;
		private Color _foreColor;

		public AppearanceObject()
		{
			Options = new AppearanceOptions();
			TextOptions = new TextOptions(this);
		}

		internal event EventHandler Changed;

		public AppearanceOptions Options { get; private set; }
		public TextOptions TextOptions { get; private set; }

		public Font Font
		{
			get { return _font; }
			set { _font = value; OnChanged(); }
		}

		public Image Image
		{
			get { return _image; }
			set { _image = value; OnChanged(); }
		}

		public Color ForeColor
		{
			get { return _foreColor; }
			set { _foreColor = value; OnChanged(); }
		}

		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BorderColor { get; set; }
		public LinearGradientMode GradientMode { get; set; }

		internal void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class SerializableAppearanceObject : AppearanceObject
	{
	}

	public class ToolTipTitleItem
	{
		public string Text { get; set; }
	}

	public class SuperToolTip
	{
		public SuperToolTip()
		{
			Items = new List<ToolTipTitleItem>();
		}

		public List<ToolTipTitleItem> Items { get; private set; }
	}

	public class KeyShortcut
	{
		public KeyShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; private set; }
	}
}
