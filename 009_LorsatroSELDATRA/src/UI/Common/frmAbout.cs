/*
 * Builds the About dialog around a view handed in at show time and shows it modally; Wait toggles
 * the wait cursor over it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.Toolkit.Core;
using Lorsatro.UI;

namespace Lorsatro.SELDATRA.UI.Common
{
    /// <summary>
    /// The About dialog that the loader's ShowAbout resolves: the view under its title, closed by OK.
    /// </summary>
    public class frmAbout : XtraForm, IAboutDialog
    {
        public bool Show(string title, IView detailView)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            var view = (Control)detailView;
            view.Location = new Point(12, 12);
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 25) };
            // The OK button lines up with the view's right edge, 12 below it: the 300x70 About
            // view gives OK at (237, 94) and a client area of 324x131.
            ok.Location = new Point(view.Right - ok.Width, view.Bottom + 12);
            ClientSize = new Size(view.Right + 12, ok.Bottom + 12);
            Controls.AddRange(new[] { view, ok });
            AcceptButton = ok;
            // True only when OK or Enter closes the dialog; closing the window any other way gives
            // false.
            return ShowDialog() == DialogResult.OK;
        }

        public void Wait(bool waiting)
        {
            UseWaitCursor = waiting;
        }
    }
}
