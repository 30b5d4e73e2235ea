// Stand-in for DevExpress.XtraGrid with its LayoutView (cards), DevExpress.XtraLayout and DevExpress.Data:
// the grid binds a list (a BindingSource or any IList), sorts its rows by the view's SortInfo and draws one
// card per row in a column, each card holding the template card's fields: a column's value as text
// (through CustomColumnDisplayText and CustomFieldValueStyle) or its button editor's image.
// CalcHitInfo finds the card and field under a point; a press on a card focuses it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;

namespace DevExpress.Data
{
	/// <summary>
	/// Only None and Ascending exist here, and only Ascending entries sort rows. DevExpress's
	/// ColumnSortOrder also has Descending.
	/// </summary>
	public enum ColumnSortOrder { None, Ascending }

	public enum UnboundColumnType { Bound, String }
}

namespace DevExpress.XtraLayout.Utils
{
	public struct Padding
	{
		public Padding(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public int Left { get; private set; }
		public int Right { get; private set; }
		public int Top { get; private set; }
		public int Bottom { get; private set; }
	}
}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType { Default, Custom }

	public enum TextAlignModeItem { Default, CustomSize }

	public class BaseLayoutItem : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public string Text { get; set; }
		public string CustomizationFormText { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public Utils.Padding Padding { get; set; }
		public Locations TextLocation { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

namespace DevExpress.XtraGrid
{
	public class GridControl : ScrollableControl, ISupportInitialize
	{
		private object _dataSource;
		private IBindingList _notifier;
		private BaseView _mainView;

		public GridControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			AutoScroll = true;
			BackColor = SystemColors.Window;
			LookAndFeel = new UserLookAndFeel();
			RepositoryItems = new List<RepositoryItem>();
			ViewCollection = new List<BaseView>();
		}

		public UserLookAndFeel LookAndFeel { get; private set; }
		public List<RepositoryItem> RepositoryItems { get; private set; }
		public List<BaseView> ViewCollection { get; private set; }

		public List<BaseView> Views
		{
			get { return ViewCollection; }
		}

		public BaseView MainView
		{
			get { return _mainView; }
			set
			{
				_mainView = value;
				if (value != null && !ViewCollection.Contains(value))
					ViewCollection.Add(value);
				RefreshData();
			}
		}

		public object DataSource
		{
			get { return _dataSource; }
			set
			{
				if (_notifier != null)
					_notifier.ListChanged -= OnListChanged;
				_dataSource = value;
				_notifier = List as IBindingList;
				if (_notifier != null)
					_notifier.ListChanged += OnListChanged;
				RefreshData();
			}
		}

		internal IList List
		{
			get { return _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as IList; }
		}

		public void ForceInitialize()
		{
			RefreshData();
		}

		internal void RefreshData()
		{
			var view = MainView as LayoutView;
			if (view != null)
				view.ResetRows();
			Invalidate();
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			RefreshData();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var view = MainView as LayoutView;
			if (view != null)
				view.Draw(e.Graphics);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			RefreshData();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			var view = MainView as LayoutView;
			if (view != null)
			{
				var hit = view.CalcHitInfo(e.X, e.Y);
				if (hit.InCard)
					view.FocusedRowHandle = hit.RowHandle;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (MainView != null)
				MainView.RaiseMouseMove(e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			RefreshData();
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool AllowEdit { get; set; }
		public bool AllowFocus { get; set; }
		public DefaultBoolean AllowGroup { get; set; }
		public bool AllowIncrementalSearch { get; set; }
		public DefaultBoolean AllowMerge { get; set; }
		public bool AllowMove { get; set; }
		public bool AllowShowHide { get; set; }
		public bool AllowSize { get; set; }
		public DefaultBoolean AllowSort { get; set; }
		public bool ShowCaption { get; set; }
		public bool ShowInCustomizationForm { get; set; }
		public bool TabStop { get; set; }
	}

	public class OptionsColumnFilter
	{
		public bool AllowAutoFilter { get; set; }
		public bool AllowFilter { get; set; }
	}

	public class GridColumn : Component
	{
		public GridColumn()
		{
			AppearanceCell = new AppearanceObject();
			OptionsColumn = new OptionsColumn();
			OptionsFilter = new OptionsColumnFilter();
		}

		public string Name { get; set; }
		public string FieldName { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public UnboundColumnType UnboundType { get; set; }
		public AppearanceObject AppearanceCell { get; private set; }
		public OptionsColumn OptionsColumn { get; private set; }
		public OptionsColumnFilter OptionsFilter { get; private set; }
	}

	public class LayoutViewColumn : GridColumn
	{
		public LayoutViewField LayoutViewField { get; set; }
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; private set; }
		public ColumnSortOrder SortOrder { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ScrollVisibility { Never, Auto }

	public enum ShowFilterPanelMode { Default, Never }

	public class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public GridControl GridControl { get; set; }

		public event MouseEventHandler MouseMove;

		internal void RaiseMouseMove(MouseEventArgs e)
		{
			MouseMove?.Invoke(this, e);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		internal CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, int listSourceRowIndex, object value, string displayText)
		{
			Column = column;
			RowHandle = rowHandle;
			ListSourceRowIndex = listSourceRowIndex;
			Value = value;
			DisplayText = displayText;
		}

		public GridColumn Column { get; private set; }
		public int RowHandle { get; private set; }
		public int ListSourceRowIndex { get; private set; }
		public object Value { get; private set; }
		public string DisplayText { get; set; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>Holds the namespace that frmDealToProcess imports; nothing in it is called.</summary>
	internal static class NamespaceDoc
	{
	}
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
	/// <summary>
	/// Only None and FieldValue exist here. A point on a card but off every field gives InCard with
	/// None, where DevExpress tells card captions, field captions and other card parts apart.
	/// </summary>
	public enum LayoutViewHitTest { None, FieldValue }

	public class LayoutViewHitInfo
	{
		internal LayoutViewHitInfo()
		{
			RowHandle = LayoutView.InvalidRowHandle;
		}

		public GridColumn Column { get; internal set; }
		public bool InCard { get; internal set; }
		public int RowHandle { get; internal set; }
		public LayoutViewHitTest HitTest { get; internal set; }
	}
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
	public class LayoutViewFieldValueStyleEventArgs : EventArgs
	{
		internal LayoutViewFieldValueStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			Appearance = appearance;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public AppearanceObject Appearance { get; private set; }
	}

	public delegate void LayoutViewFieldValueStyleEventHandler(object sender, LayoutViewFieldValueStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Layout
{
	public enum CardsAlignment { Default, Near }

	public enum LayoutViewMode { Default, Column }

	public class OptionsToolTip
	{
		public string ToolTip { get; set; }
	}

	public class OptionsItemText
	{
		public int TextToControlDistance { get; set; }
	}

	public class LayoutViewField : BaseLayoutItem
	{
		public LayoutViewField()
		{
			OptionsToolTip = new OptionsToolTip();
		}

		public int EditorPreferredWidth { get; set; }
		public ContentAlignment ImageAlignment { get; set; }
		public Size MaxSize { get; set; }
		public Size MinSize { get; set; }
		public OptionsToolTip OptionsToolTip { get; private set; }
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public TextAlignModeItem TextAlignMode { get; set; }
		public Size TextSize { get; set; }
		public int TextToControlDistance { get; set; }
		/// <summary>
		/// This is not read: field captions are never drawn, only values, unlike DevExpress, which
		/// draws a field's Text beside its value when this is true.
		/// </summary>
		public bool TextVisible { get; set; }

		/// <summary>A field whose minimum and maximum widths are equal keeps its width when cards stretch.</summary>
		internal bool FixedWidth
		{
			get { return MaxSize.Width > 0 && MaxSize.Width == MinSize.Width; }
		}
	}

	public class LayoutViewCard : BaseLayoutItem
	{
		public LayoutViewCard()
		{
			AppearanceGroup = new AppearanceObject();
			Items = new List<BaseLayoutItem>();
			OptionsItemText = new OptionsItemText();
		}

		public AppearanceObject AppearanceGroup { get; private set; }
		public GroupElementLocation ExpandButtonLocation { get; set; }
		public bool GroupBordersVisible { get; set; }
		public List<BaseLayoutItem> Items { get; private set; }
		public OptionsItemText OptionsItemText { get; private set; }
		public bool ShowInCustomizationForm { get; set; }
	}

	public class LayoutViewAppearances
	{
		public AppearanceObject Card { get; } = new AppearanceObject();
		public AppearanceObject CardCaption { get; } = new AppearanceObject();
		public AppearanceObject FieldCaption { get; } = new AppearanceObject();
		public AppearanceObject FieldEditingValue { get; } = new AppearanceObject();
		public AppearanceObject FieldValue { get; } = new AppearanceObject();
		public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
		public AppearanceObject FocusedCardCaption { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionCardCaption { get; } = new AppearanceObject();
		public AppearanceObject SelectedCardCaption { get; } = new AppearanceObject();
		public AppearanceObject SelectionFrame { get; } = new AppearanceObject();
		public AppearanceObject SeparatorLine { get; } = new AppearanceObject();
		public AppearanceObject ViewBackground { get; } = new AppearanceObject();
		public AppearanceObject ViewCaption { get; } = new AppearanceObject();
	}

	public class LayoutViewPrintAppearances
	{
		public AppearanceObject Card { get; } = new AppearanceObject();
		public AppearanceObject CardCaption { get; } = new AppearanceObject();
	}

	public class LayoutViewOptionsBehavior
	{
		/// <summary>
		/// This is not read: cards are draw-only and cells cannot be edited in place, unlike
		/// DevExpress, where an editable view opens the column's editor.
		/// </summary>
		public bool Editable { get; set; }
		public ScrollVisibility ScrollVisibility { get; set; }
	}

	public class LayoutViewOptionsCustomization
	{
		public bool AllowFilter { get; set; }
		public bool AllowSort { get; set; }
	}

	public class LayoutViewOptionsFilter
	{
		public bool AllowColumnMRUFilterList { get; set; }
		public bool AllowFilterEditor { get; set; }
		public bool AllowMRUFilterList { get; set; }
		public bool ShowAllTableValuesInFilterPopup { get; set; }
	}

	public class LayoutViewOptionsHeaderPanel
	{
		public bool EnableCarouselModeButton { get; set; }
		public bool EnableColumnModeButton { get; set; }
		public bool EnableCustomizeButton { get; set; }
		public bool EnableMultiColumnModeButton { get; set; }
		public bool EnableMultiRowModeButton { get; set; }
		public bool EnablePanButton { get; set; }
		public bool EnableRowModeButton { get; set; }
		public bool EnableSingleModeButton { get; set; }
		public bool ShowCarouselModeButton { get; set; }
		public bool ShowColumnModeButton { get; set; }
		public bool ShowCustomizeButton { get; set; }
		public bool ShowMultiColumnModeButton { get; set; }
		public bool ShowMultiRowModeButton { get; set; }
		public bool ShowPanButton { get; set; }
		public bool ShowRowModeButton { get; set; }
		public bool ShowSingleModeButton { get; set; }
	}

	public class LayoutViewOptionsMultiRecordMode
	{
		public bool StretchCardToViewWidth { get; set; }
	}

	public class LayoutViewOptionsSingleRecordMode
	{
		public CardsAlignment CardAlignment { get; set; }
		public bool StretchCardToViewWidth { get; set; }
	}

	public class LayoutViewOptionsView
	{
		public bool AllowHotTrackFields { get; set; }
		public CardsAlignment CardsAlignment { get; set; }
		public bool ShowCardBorderIfCaptionHidden { get; set; }
		/// <summary>
		/// This is not read: no card caption or card border is drawn, only the card's filled
		/// background, unlike DevExpress, which draws a caption bar when this is true.
		/// </summary>
		public bool ShowCardCaption { get; set; }
		public bool ShowCardExpandButton { get; set; }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public bool ShowHeaderPanel { get; set; }
		/// <summary>
		/// This is not read, so every mode gives the single column of cards. DevExpress lays the
		/// cards out in rows, in several columns or as a carousel depending on this value.
		/// </summary>
		public LayoutViewMode ViewMode { get; set; }
	}

	/// <summary>
	/// Cards stacked in one column, CardVertInterval apart; with StretchCardToViewWidth a card takes the
	/// view's width, the fixed-width fields keep theirs and the others share the extra room.
	/// Row handles count the sorted rows from 0.
	/// </summary>
	public class LayoutView : BaseView
	{
		public const int InvalidRowHandle = int.MinValue;
		private int[] _rows;
		private int _focusedRowHandle;

		public LayoutView()
		{
			Appearance = new LayoutViewAppearances();
			AppearancePrint = new LayoutViewPrintAppearances();
			Columns = new List<LayoutViewColumn>();
			SortInfo = new List<GridColumnSortInfo>();
			OptionsBehavior = new LayoutViewOptionsBehavior();
			OptionsCustomization = new LayoutViewOptionsCustomization();
			OptionsFilter = new LayoutViewOptionsFilter();
			OptionsHeaderPanel = new LayoutViewOptionsHeaderPanel();
			OptionsMultiRecordMode = new LayoutViewOptionsMultiRecordMode();
			OptionsSingleRecordMode = new LayoutViewOptionsSingleRecordMode();
			OptionsView = new LayoutViewOptionsView();
		}

		/// <summary>
		/// This is not read: no filter is applied and every list row gets a card, whereas
		/// DevExpress hides the rows that fail the active filter when this is true.
		/// </summary>
		public bool ActiveFilterEnabled { get; set; }
		public LayoutViewAppearances Appearance { get; private set; }
		public LayoutViewPrintAppearances AppearancePrint { get; private set; }
		public int CardHorzInterval { get; set; }
		public int CardVertInterval { get; set; }
		public Size CardMinSize { get; set; }
		public List<LayoutViewColumn> Columns { get; private set; }
		public List<GridColumnSortInfo> SortInfo { get; private set; }
		public LayoutViewCard TemplateCard { get; set; }
		public LayoutViewOptionsBehavior OptionsBehavior { get; private set; }
		public LayoutViewOptionsCustomization OptionsCustomization { get; private set; }
		public LayoutViewOptionsFilter OptionsFilter { get; private set; }
		public LayoutViewOptionsHeaderPanel OptionsHeaderPanel { get; private set; }
		public LayoutViewOptionsMultiRecordMode OptionsMultiRecordMode { get; private set; }
		public LayoutViewOptionsSingleRecordMode OptionsSingleRecordMode { get; private set; }
		public LayoutViewOptionsView OptionsView { get; private set; }

		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event LayoutViewFieldValueStyleEventHandler CustomFieldValueStyle;

		/// <summary>The sorted rows: list indexes in display order.</summary>
		private int[] Rows
		{
			get
			{
				if (_rows != null)
					return _rows;
				var list = GridControl == null ? null : GridControl.List;
				IEnumerable<int> rows = Enumerable.Range(0, list == null ? 0 : list.Count);
				IOrderedEnumerable<int> sorted = null;
				foreach (var sort in SortInfo.Where(s => s.SortOrder == ColumnSortOrder.Ascending))
				{
					Func<int, object> key = i => GetValue(list[i], sort.Column.FieldName);
					sorted = sorted == null ? rows.OrderBy(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default);
				}
				return _rows = (sorted ?? rows).ToArray();
			}
		}

		public int FocusedRowHandle
		{
			get { return Rows.Length == 0 ? InvalidRowHandle : Math.Max(0, Math.Min(_focusedRowHandle, Rows.Length - 1)); }
			// Setting this neither repaints nor raises an event, and Draw gives the focused card
			// no highlight, unlike DevExpress, which raises FocusedRowChanged and draws the
			// focused card differently.
			set { _focusedRowHandle = value; }
		}

		private int CardHeight
		{
			get { return Math.Max(CardMinSize.Height, Fields.Select(f => f.Location.Y + f.Size.Height).DefaultIfEmpty(0).Max()); }
		}

		private int TemplateWidth
		{
			get { return Math.Max(CardMinSize.Width, Fields.Select(f => f.Location.X + f.Size.Width).DefaultIfEmpty(0).Max()); }
		}

		private IEnumerable<LayoutViewField> Fields
		{
			get { return Columns.Where(c => c.LayoutViewField != null).Select(c => c.LayoutViewField); }
		}

		public object GetRow(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < Rows.Length ? GridControl.List[Rows[rowHandle]] : null;
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			return GetValue(GetRow(rowHandle), fieldName);
		}

		public void RefreshRow(int rowHandle)
		{
			if (GridControl != null)
				GridControl.Invalidate();
		}

		public LayoutViewHitInfo CalcHitInfo(int x, int y)
		{
			var hit = new LayoutViewHitInfo();
			if (GridControl == null)
				return hit;
			int top = y - GridControl.AutoScrollPosition.Y - CardVertInterval;
			int rowHandle = top < 0 ? -1 : top / (CardHeight + CardVertInterval);
			if (rowHandle < 0 || rowHandle >= Rows.Length)
				return hit;
			var card = CardBounds(rowHandle);
			if (!card.Contains(x, y))
				return hit;
			hit.InCard = true;
			hit.RowHandle = rowHandle;
			foreach (var column in Columns.Where(c => c.LayoutViewField != null))
			{
				if (FieldBounds(column.LayoutViewField, card).Contains(x, y))
				{
					hit.Column = column;
					hit.HitTest = LayoutViewHitTest.FieldValue;
					break;
				}
			}
			return hit;
		}

		internal void ResetRows()
		{
			_rows = null;
			if (GridControl != null)
				GridControl.AutoScrollMinSize = new Size(Stretch ? 0 : TemplateWidth, CardVertInterval + Rows.Length * (CardHeight + CardVertInterval));
		}

		internal void Draw(Graphics g)
		{
			g.Clear(UsedBackColor(Appearance.ViewBackground, GridControl.BackColor));
			for (int rowHandle = 0; rowHandle < Rows.Length; rowHandle++)
			{
				var card = CardBounds(rowHandle);
				if (card.Bottom < 0 || card.Top > GridControl.ClientSize.Height)
					continue;
				using (var brush = new SolidBrush(UsedBackColor(Appearance.Card, SystemColors.Window)))
					g.FillRectangle(brush, card);
				foreach (var column in Columns.Where(c => c.LayoutViewField != null))
					DrawField(g, column, rowHandle, FieldBounds(column.LayoutViewField, card));
			}
		}

		private void DrawField(Graphics g, LayoutViewColumn column, int rowHandle, Rectangle bounds)
		{
			var field = column.LayoutViewField;
			bounds = new Rectangle(bounds.X + field.Padding.Left, bounds.Y + field.Padding.Top,
				bounds.Width - field.Padding.Left - field.Padding.Right, bounds.Height - field.Padding.Top - field.Padding.Bottom);
			var buttons = column.ColumnEdit as RepositoryItemButtonEdit;
			if (buttons != null)
			{
				var image = buttons.Buttons.Select(b => b.Image).FirstOrDefault(i => i != null);
				if (image != null)
					g.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
				return;
			}
			// An unbound column gets null as its value and empty text, so only
			// CustomColumnDisplayText can fill it. DevExpress would first ask
			// CustomUnboundColumnData for the value, an event this stub lacks.
			var value = column.UnboundType == UnboundColumnType.Bound ? GetRowCellValue(rowHandle, column.FieldName) : null;
			var display = new CustomColumnDisplayTextEventArgs(column, rowHandle, Rows[rowHandle], value, value == null ? string.Empty : value.ToString());
			CustomColumnDisplayText?.Invoke(this, display);
			// Only the grid's font and, when UseForeColor is set, the column's fore colour start
			// the style. AppearanceCell's font and back colour and the view's
			// Appearance.FieldValue are not applied, unlike DevExpress, which merges them.
			var appearance = new AppearanceObject { Font = GridControl.Font };
			appearance.ForeColor = column.AppearanceCell.Options.UseForeColor ? column.AppearanceCell.ForeColor : GridControl.ForeColor;
			CustomFieldValueStyle?.Invoke(this, new LayoutViewFieldValueStyleEventArgs(rowHandle, column, appearance));
			if (column.ColumnEdit != null && column.ColumnEdit.AllowHtmlString)
			{
				var blocks = StringInfo.Parse(display.DisplayText, true, appearance.ForeColor);
				StringInfo.Layout(blocks, appearance.Font, bounds.Location, bounds.Width, false).Draw(g);
				return;
			}
			var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
			// Plain text is always one left-aligned line. WordWrap and HAlignment in
			// AppearanceCell.TextOptions are not read, unlike DevExpress, which honours them.
			if (column.AppearanceCell.TextOptions.Trimming == Trimming.EllipsisWord)
				flags |= TextFormatFlags.WordEllipsis | TextFormatFlags.EndEllipsis;
			TextRenderer.DrawText(g, display.DisplayText, appearance.Font, bounds, appearance.ForeColor, flags);
		}

		private bool Stretch
		{
			get { return OptionsMultiRecordMode.StretchCardToViewWidth; }
		}

		private Rectangle CardBounds(int rowHandle)
		{
			var origin = GridControl.AutoScrollPosition;
			int width = Stretch ? Math.Max(TemplateWidth, GridControl.ClientSize.Width) : TemplateWidth;
			return new Rectangle(origin.X, origin.Y + CardVertInterval + rowHandle * (CardHeight + CardVertInterval), width, CardHeight);
		}

		/// <summary>The extra width of a stretched card widens the flexible fields and moves the fields right of one.</summary>
		private Rectangle FieldBounds(LayoutViewField field, Rectangle card)
		{
			int extra = card.Width - TemplateWidth;
			int x = field.Location.X + (Fields.Any(f => !f.FixedWidth && f.Location.X + f.Size.Width <= field.Location.X) ? extra : 0);
			int width = field.Size.Width + (field.FixedWidth ? 0 : extra);
			return new Rectangle(card.X + x, card.Y + field.Location.Y, width, field.Size.Height);
		}

		private static Color UsedBackColor(AppearanceObject appearance, Color fallback)
		{
			return appearance.Options.UseBackColor ? appearance.BackColor : fallback;
		}

		private static object GetValue(object row, string fieldName)
		{
			if (row == null || string.IsNullOrEmpty(fieldName))
				return null;
			var property = TypeDescriptor.GetProperties(row)[fieldName];
			return property == null ? null : property.GetValue(row);
		}
	}
}
