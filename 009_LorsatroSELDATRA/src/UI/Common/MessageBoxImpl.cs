/*
 * Implements IMessageBox with DevExpress XtraMessageBox dialogs that each have one OK button, a
 * shared caption and an icon matched to the method's severity: information, warning or error.
 */
using DevExpress.XtraEditors;
using IMessageBox = Lorsatro.SELDATRA.UI.IMessageBox;

namespace Lorsatro.SELDATRA.UI.Common
{
    public class MessageBoxImpl : IMessageBox
    {
        /// <summary>
        /// Used by all three methods, so every dialog carries the same title.
        /// </summary>
        private const string DefaultCaption = "ZALVATRO Connect";

        public void ShowInformation(string text)
        {
            XtraMessageBox.Show(text, DefaultCaption, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
        }

        public void ShowWarning(string text)
        {
            XtraMessageBox.Show(text, DefaultCaption, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
        }

        public void ShowError(string text)
        {
            XtraMessageBox.Show(text, DefaultCaption, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
