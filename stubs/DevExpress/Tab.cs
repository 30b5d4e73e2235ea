// Stand-in for DevExpress.XtraTab: a tab control and its pages, on the WinForms TabControl and TabPage.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		/// <summary>A page not yet among TabPages is selected once it is added.</summary>
		private XtraTabPage _pending;

		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set
			{
				_pending = null;
				if (value != null && !TabPages.Contains(value))
					_pending = value;
				else
					SelectedTab = value;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (_pending != null && e.Control == _pending)
				SelectedTabPage = _pending;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
