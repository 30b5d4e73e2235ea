using System.Drawing;
using System.Windows.Forms;

namespace Lorsatro.SELDATRA.UI.Common
{
    /// <summary>
    /// The wait dialog that <see cref="SplashManager"/> shows on its own thread: a small borderless
    /// window with the message, centred on the waiting form.
    /// </summary>
    public class frmWait : Form
    {
        private const string DefaultMessage = "Veuillez patienter...";

        public frmWait(Form parent, string message)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            Text = string.Empty;
            ClientSize = new Size(260, 60);
            StartPosition = FormStartPosition.Manual;
            // Bounds needs no handle, so the parent's thread is not needed to read it.
            Rectangle area = parent != null ? parent.Bounds : Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
            Controls.Add(new Label
                         {
                             Dock = DockStyle.Fill,
                             TextAlign = ContentAlignment.MiddleCenter,
                             Text = string.IsNullOrEmpty(message) ? DefaultMessage : message
                         });
        }
    }
}
