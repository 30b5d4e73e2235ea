using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

[assembly: InternalsVisibleTo("Tests")]

namespace Lorsatro.SELDATRA.Detection.UI
{
    /// <summary>
    /// The plain layout that the detection dialogs share: a fixed dialog, one captioned field per row and
    /// a row of buttons at the bottom right.
    /// </summary>
    public class DialogForm : XtraForm
    {
        private int _top = 12;

        protected DialogForm(string title, int width)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(width, 100);
        }

        protected T AddField<T>(Control parent, string caption, T editor) where T : Control
        {
            parent.Controls.Add(new LabelControl { Text = caption, Location = new Point(12, _top + 3) });
            editor.SetBounds(170, _top, parent.ClientSize.Width - 182, editor.Height);
            parent.Controls.Add(editor);
            _top += 28;
            return editor;
        }

        protected void AddControl(Control parent, Control control, int height)
        {
            control.SetBounds(12, _top, parent.ClientSize.Width - 24, height);
            parent.Controls.Add(control);
            _top += height + 6;
        }

        /// <summary>Lays the buttons out right to left from the first one and fits the form's height.</summary>
        protected void AddButtons(params SimpleButton[] buttons)
        {
            ClientSize = new Size(ClientSize.Width, _top + 44);
            int right = ClientSize.Width - 12;
            foreach (var button in buttons)
            {
                button.SetBounds(right - 100, _top + 10, 100, 25);
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Controls.Add(button);
                right -= 108;
            }
        }

        protected void ResetRows(int top)
        {
            _top = top;
        }
    }
}
