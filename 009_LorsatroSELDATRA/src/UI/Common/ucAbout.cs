using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.API;
using Lorsatro.Toolkit.Core;

namespace Lorsatro.SELDATRA.UI.Common
{
    /// <summary>
    /// The About content that the loader's ShowAbout resolves: the product, its version and the execution
    /// mode of the context (Trial without a valid licence).
    /// </summary>
    public class ucAbout : ucBase, IAboutView
    {
        public ucAbout(ExecContext context)
        {
            var text = new LabelControl
            {
                AllowHtmlString = true,
                AutoSizeMode = LabelAutoSizeMode.None,
                Dock = DockStyle.Fill,
                Text = "<b>ZALVATRO Connect</b><br>Version " + new ComponentVersion().Text + "<br>Mode : " + context.Mode
            };
            Controls.Add(text);
            Size = new Size(300, 70);
        }
    }
}
