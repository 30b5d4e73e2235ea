/*
 * Builds grouped report messages as DevExpress labels appended to a container. The three public
 * methods differ only in title, icon and text colour, and each passes its messages to AddMessages.
 * AddMessages creates one label per non-empty group, at the container's current width. A
 * size-change handler then resets every child's width to the container's width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Lorsatro.SELDATRA.UI.Properties;

using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.Utils;

namespace Lorsatro.SELDATRA.Processing.UI
{
    public class ReportUIBuilder
    {
        #region Fields

        /// <summary>
        /// Conteneur des messages.
        /// </summary>
        private readonly Control _container;

        #endregion

        #region Constructeur

        public ReportUIBuilder(Control container)
        {
            _container = Enforce.NotNull(container);
            // The handler casts the sender to FlowLayoutPanel, so the container passed in has to
            // be one, or every resize throws.
            _container.SizeChanged += OnContainerSizeChanged;
        }

        #endregion

        #region Interface

        public void AddErrorMessages(IEnumerable<string> messages)
        {
            AddMessages("Erreur(s)", Resources.error_16, Color.Red, messages);
        }

        public void AddInfoMessages(IEnumerable<string> messages)
        {
            AddMessages("Information(s)", Resources.info_16, Color.Black, messages);
        }

        public void AddWarningMessages(IEnumerable<string> messages)
        {
            AddMessages("Avertissement(s)", Resources.warning_16, Color.DarkOrange, messages);
        }

        #endregion

        #region Events

        /// <summary>
        /// Evénement lévé à chaque changement de taille du conteneur.
        /// </summary>
        private static void OnContainerSizeChanged(object sender, EventArgs e)
        {
            var panel = (FlowLayoutPanel) sender;
            // Suspending layout makes the panel lay out once after all widths change, rather than
            // once per child.
            panel.SuspendLayout();
            try
            {
                foreach (var c in panel.Controls.OfType<Control>())
                {
                    c.Width = panel.Width;
                }
            }
            finally
            {
                panel.ResumeLayout();
            }
        }

        #endregion

        #region Utils
        
        private void AddMessages(string title, Image image, Color textColor, IEnumerable<string> messages)
        {
            // An empty group adds no label. A null sequence makes Any throw.
            if (!messages.Any())
            {
                return;
            }

            var label = new LabelControl
                            {
                                AutoSizeMode = LabelAutoSizeMode.Vertical,
                                Margin = new Padding(0, 7, 0, 7),
                                Width = _container.Width,
                                ForeColor = textColor,
                                AllowHtmlString = true,
                            };
            label.Appearance.Image = image;
            label.ImageAlignToText = ImageAlignToText.LeftTop;
            // With wrapping off, lines break only at the br tags. The vertical auto-size grows the
            // label's height to fit them.
            label.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            label.Appearance.Options.UseTextOptions = true;

            var sb = new StringBuilder();

            sb.AppendFormat("  <b>{0}</b>", title);
            foreach (var m in messages)
            {
                // For the title "Erreur(s)" with messages "A" and "B", the text becomes "
                // <b>Erreur(s)</b><br><br>  A<br><br>  B".
                sb.AppendFormat("<br><br>  {0}", m);
            }

            label.Text = sb.ToString();
            _container.Controls.Add(label);
        }
        #endregion
    }
}
