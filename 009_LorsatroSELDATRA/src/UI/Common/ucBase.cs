/*
 * A base user control that implements the IView Wait method by switching the current cursor to the
 * wait cursor and later restoring the cursor saved on entry.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA;
using Lorsatro.UI;

namespace Lorsatro.SELDATRA.UI.Common
{
	public partial class ucBase : XtraUserControl, IView
	{
		private Cursor _oldCursor;


		public ucBase()
		{
			InitializeComponent();
		}


		public void Wait(bool waiting)
		{
			if (waiting)
			{
				_oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				return;
			}

			Cursor.Current = _oldCursor;
		}
	}
}
