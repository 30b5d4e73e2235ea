// Stand-in for DevExpress.XtraEditors: forms, buttons, panels, group boxes, text, check and combo editors,
// each on the nearest WinForms control, and XtraMessageBox on MessageBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum ImageLocation { Default, MiddleLeft }

	public class XtraForm : Form
	{
	}

	public class XtraUserControl : UserControl
	{
	}

	public class XtraScrollableControl : ScrollableControl
	{
		public XtraScrollableControl()
		{
			AutoScroll = true;
		}
	}

	public static class XtraMessageBox
	{
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}
	}

	public class SimpleButton : Button
	{
		public SimpleButton()
		{
			BackColor = SystemColors.Control;
			Appearance = new AppearanceObject();
			// Only Appearance.Font reaches the button, and only when it is not null. Colours set
			// in Appearance are stored but not drawn, unlike DevExpress's SimpleButton, which
			// paints with them.
			Appearance.Changed += (s, e) => { if (Appearance.Font != null) Font = Appearance.Font; };
		}

		public new AppearanceObject Appearance { get; private set; }

		/// <summary>False keeps the button out of the tab order; it still clicks.</summary>
		public bool AllowFocus
		{
			get { return TabStop; }
			set { TabStop = value; }
		}

		/// <summary>The image stands left of the text.</summary>
		public new Image Image
		{
			get { return base.Image; }
			set
			{
				base.Image = value;
				ImageAlign = ContentAlignment.MiddleLeft;
				TextImageRelation = TextImageRelation.ImageBeforeText;
			}
		}
	}

	public class PanelControl : Panel
	{
		private BorderStyles _borderStyle;

		public new BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}
	}

	/// <summary>A group box; its appearance (caption font) is kept but not drawn.</summary>
	public class GroupControl : GroupBox, ISupportInitialize
	{
		public GroupControl()
		{
			Appearance = new AppearanceObject();
		}

		public AppearanceObject Appearance { get; private set; }

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>A text box whose EditValue is its text.</summary>
	public class TextEdit : TextBox
	{
		public TextEdit()
		{
			Properties = new RepositoryItemTextEdit(this);
		}

		public RepositoryItemTextEdit Properties { get; private set; }

		[Bindable(true)]
		public object EditValue
		{
			get { return Text; }
			// Null becomes empty text, so it reads back as "" rather than null, and a number set
			// here reads back as its string. DevExpress's TextEdit keeps null and keeps the
			// value's own type.
			set { Text = value == null ? string.Empty : Convert.ToString(value); }
		}

		public event EventHandler EditValueChanged;

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			EditValueChanged?.Invoke(this, e);
		}
	}

	/// <summary>A check box whose Properties.Caption is its text.</summary>
	public class CheckEdit : CheckBox
	{
		public CheckEdit()
		{
			Properties = new RepositoryItemCheckEdit(this);
		}

		public RepositoryItemCheckEdit Properties { get; private set; }
	}

	/// <summary>A drop-down list of ImageComboBoxItem; an index out of range selects nothing.</summary>
	public class ImageComboBoxEdit : ComboBox
	{
		public ImageComboBoxEdit()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			Properties = new RepositoryItemImageComboBox(this);
		}

		public RepositoryItemImageComboBox Properties { get; private set; }

		public new int SelectedIndex
		{
			get { return base.SelectedIndex; }
			set { base.SelectedIndex = value >= 0 && value < Items.Count ? value : -1; }
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Combo, Glyph }

	public enum BorderStyles { Default, NoBorder }

	public enum TextEditStyles { Standard, DisableTextEditor }

	public class EditorButton
	{
		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		/// <summary>
		/// The width, isLeft, imageLocation, shortcut, appearance, tag and enableImageTransparency
		/// arguments are dropped and have no property here, unlike DevExpress's EditorButton, which
		/// keeps each of them.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
			string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind)
		{
			Caption = caption;
			Enabled = enabled;
			Visible = visible;
			Image = image;
			ToolTip = toolTip;
			SuperTip = superTip;
		}

		public ButtonPredefines Kind { get; private set; }
		public string Caption { get; private set; }
		public bool Enabled { get; private set; }
		public bool Visible { get; private set; }
		public Image Image { get; private set; }
		public string ToolTip { get; private set; }
		public SuperToolTip SuperTip { get; private set; }
	}

	public class EditorButtonCollection : List<EditorButton>
	{
	}

	public class ImageComboBoxItem
	{
		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		public string Description { get; private set; }
		public object Value { get; private set; }
		public int ImageIndex { get; private set; }

		public override string ToString()
		{
			return Description;
		}
	}

	/// <summary>The items of an ImageComboBoxEdit, kept in the combo box's own list.</summary>
	public class ImageComboBoxItemCollection : IEnumerable<ImageComboBoxItem>
	{
		private readonly ComboBox _owner;

		internal ImageComboBoxItemCollection(ComboBox owner)
		{
			_owner = owner;
		}

		public void AddRange(ImageComboBoxItem[] items)
		{
			_owner.Items.AddRange(items);
		}

		public IEnumerator<ImageComboBoxItem> GetEnumerator()
		{
			foreach (ImageComboBoxItem item in _owner.Items)
				yield return item;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; private set; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>Editor settings (an editor's Properties, or a grid column's ColumnEdit).</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		public string Name { get; set; }

		/// <summary>A grid cell edited by this item draws its text's markup.</summary>
		public bool AllowHtmlString { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		private readonly TextBox _owner;

		internal RepositoryItemTextEdit(TextBox owner)
		{
			_owner = owner;
			Appearance = new AppearanceObject();
			Appearance.Changed += (s, e) => _owner.TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center
				: Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
		}

		public AppearanceObject Appearance { get; private set; }

		public char PasswordChar
		{
			get { return _owner.PasswordChar; }
			set { _owner.PasswordChar = value; }
		}

		public bool ReadOnly
		{
			get { return _owner.ReadOnly; }
			set { _owner.ReadOnly = value; }
		}
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private readonly CheckBox _owner;

		internal RepositoryItemCheckEdit(CheckBox owner)
		{
			_owner = owner;
		}

		public string Caption
		{
			get { return _owner.Text; }
			set { _owner.Text = value; }
		}
	}

	public class RepositoryItemImageComboBox : RepositoryItem
	{
		internal RepositoryItemImageComboBox(ComboBox owner)
		{
			Buttons = new EditorButtonCollection();
			Items = new ImageComboBoxItemCollection(owner);
		}

		public EditorButtonCollection Buttons { get; private set; }
		public ImageComboBoxItemCollection Items { get; private set; }
		/// <summary>
		/// This list is kept but not read, and items show as their Description text only, unlike
		/// DevExpress, which draws each item's ImageIndex image from its small images.
		/// </summary>
		public object SmallImages { get; set; }
	}

	/// <summary>A grid column's button editor: the grid draws its first button's image in the cell.</summary>
	public class RepositoryItemButtonEdit : RepositoryItem
	{
		public RepositoryItemButtonEdit()
		{
			Appearance = new AppearanceObject();
			AppearanceDisabled = new AppearanceObject();
			AppearanceFocused = new AppearanceObject();
			Buttons = new EditorButtonCollection();
			LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();
		}

		public AppearanceObject Appearance { get; private set; }
		public AppearanceObject AppearanceDisabled { get; private set; }
		public AppearanceObject AppearanceFocused { get; private set; }
		public BorderStyles BorderStyle { get; set; }
		public EditorButtonCollection Buttons { get; private set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }
		public TextEditStyles TextEditStyle { get; set; }

		public event ButtonPressedEventHandler ButtonClick;

		internal void RaiseButtonClick(EditorButton button)
		{
			ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
		}
	}
}
