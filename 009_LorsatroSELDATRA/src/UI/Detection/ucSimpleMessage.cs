using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA.UI.Detection
{
    /// <summary>
    /// The message of an alert pop-up (frmEventPopUp): a clicked message opens its link, or, for an
    /// error, shows the details of the handled exception.
    /// </summary>
    public class ucSimpleMessage : XtraUserControl
    {
        private readonly LabelControl _text;

        public ucSimpleMessage()
        {
            _text = new LabelControl { AllowHtmlString = true, AutoSizeMode = LabelAutoSizeMode.None, Dock = DockStyle.Fill, Cursor = Cursors.Hand };
            _text.Click += (sender, e) => OnClick(e);
            Controls.Add(_text);
        }

        public string Message
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        public string Link { get; set; }

        public Exception HandledException { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (HandledException != null)
                XtraMessageBox.Show(HandledException.ToString(), "Détails de l'erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                Utilities.NavigateToUrl(Link);
        }
    }
}
