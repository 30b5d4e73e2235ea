using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Text.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace Lorsatro.SELDATRA.UI.DX
{
    /// <summary>
    /// Represents a lightweight label control that displays formatted text, which can contain embedded links.
    /// </summary>
    public class LinkLabelControl : LabelControl
    {
        internal const string EndLinkTag = "</link>";
        internal const string StartLinkTag = "<link=";
        private readonly List<LinkBlock> _links;
        private LinkBlock _hoverLink;
        private LinkBlock _pressedLink;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkLabelControl"/> class.
        /// </summary>
        public LinkLabelControl()
        {
            _links = new List<LinkBlock>();
        }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        /// <returns>
        /// The text associated with this control.
        /// </returns>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Links are rebuilt only while AllowHtmlString is true; otherwise the previous
                // list is kept.
                if(AllowHtmlString)
                {
                    UpdateLinks(value);
                }
                base.Text = value;
            }
        }

        /// <summary>
        /// Gets the view info instance, which is a source of information required to render the label control.
        /// </summary>
        protected new LinkLabelControlViewInfo ViewInfo
        {
            get { return base.ViewInfo as LinkLabelControlViewInfo; }
        }

        internal List<LinkBlock> Links
        {
            get { return _links; }
        }

        internal LinkBlock HoverLink
        {
            get { return _hoverLink; }
            set
            {
                // Refresh only when a different block is set, so mouse moves within one link do
                // not repaint on every event.
                if(!ReferenceEquals(_hoverLink, value))
                {
                    _hoverLink = value;
                    Refresh();
                }
            }
        }

        internal LinkBlock PressedLink
        {
            get { return _pressedLink; }
            set
            {
                if(!ReferenceEquals(_pressedLink, value))
                {
                    _pressedLink = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Retrieves the size of a rectangular area into which the control can be fitted.
        /// </summary>
        /// <param name="proposedSize">The custom-sized area for a control.</param>
        /// <returns>
        /// An ordered pair of type System.Drawing.Size representing the width and height of a rectangle.
        /// </returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            LabelAutoSizeMode autoSizeMode = RealAutoSizeMode;
            if(autoSizeMode == LabelAutoSizeMode.Horizontal)
            {
                // In Horizontal mode a proposed width or height of 1 is treated as 0 before
                // measuring.
                if(proposedSize.Width == 1)
                {
                    proposedSize.Width = 0;
                }
                if(proposedSize.Height == 1)
                {
                    proposedSize.Height = 0;
                }
            }
            else if(autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                // In Vertical mode an unbounded or 1-pixel width is replaced by the control's
                // current width, so text is measured against that width.
                if(proposedSize.Width == int.MaxValue || proposedSize.Width == 1)
                {
                    proposedSize.Width = base.Width;
                }
            }
            ViewInfo.UpdatePaintAppearance();
            Size calcSize = ViewInfo.CalcContentSizeByTextSize(ViewInfo.CalcTextSize(ViewInfo.DisplayText, true, autoSizeMode, proposedSize.Width));
            calcSize.Width += Padding.Left + Padding.Right;
            calcSize.Height += Padding.Top + Padding.Bottom;
            calcSize = ConstrainByMinMax(calcSize);
            // None and Vertical keep the proposed width and take only the measured height;
            // Horizontal returns the full measured size.
            if(autoSizeMode == LabelAutoSizeMode.None)
            {
                return new Size(proposedSize.Width, calcSize.Height);
            }
            if(autoSizeMode == LabelAutoSizeMode.Horizontal)
            {
                return calcSize;
            }
            if(autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                return new Size(proposedSize.Width, calcSize.Height);
            }
            return base.GetPreferredSize(calcSize);
        }

        /// <summary>
        /// Creates a view info instance, which is a source of information required to render the <see cref="LinkLabelControl"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="LinkLabelControlViewInfo"/> descendant.
        /// </returns>
        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            return new LinkLabelControlViewInfo(this);
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.MouseDown event.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if(AllowHtmlString)
            {
                LinkBlock link = GetLink(e);
                // A press outside any link leaves PressedLink as it was.
                if(link != null)
                {
                    PressedLink = link;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if(AllowHtmlString)
            {
                HoverLink = GetLink(e);
                SetCursor(HoverLink);
            }
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.MouseUp event.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The link opens on release even if the pointer has left it since the press, and the
            // pressed state is cleared only after handlers have run.
            if(PressedLink != null)
            {
                OpenLink();
                PressedLink = null;
            }
        }

        /// <summary>
        /// Raises the MouseLeave event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HoverLink = null;
        }

        private static void SetCursor(LinkBlock link)
        {
            Cursor.Current = link != null ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// A maximum of 0 or less means no upper limit. The minimum is applied last, so it wins a
        /// conflict: content 120 wide with maximum 100 and minimum 150 gives 150.
        /// </summary>
        private Size ConstrainByMinMax(Size size)
        {
            if(MaximumSize.Width > 0)
            {
                size.Width = Math.Min(MaximumSize.Width, size.Width);
            }
            if(MaximumSize.Height > 0)
            {
                size.Height = Math.Min(MaximumSize.Height, size.Height);
            }
            size.Width = Math.Max(MinimumSize.Width, size.Width);
            size.Height = Math.Max(MinimumSize.Height, size.Height);
            return size;
        }

        private void CreateNewLink(string link, string linkText)
        {
            var newLink = new LinkBlock(linkText, link);
            _links.Add(newLink);
        }

        /// <summary>
        /// Links are matched by their displayed text, so when two links show the same text the
        /// first one in Links is returned.
        /// </summary>
        private LinkBlock GetLink(MouseEventArgs e)
        {
            string linkText = GetLinkText(e);
            if(!linkText.Equals(string.Empty))
            {
                foreach(var link in Links)
                {
                    if(link.LinkText == linkText)
                    {
                        return link;
                    }
                }
            }
            return null;
        }

        private string GetLinkText(MouseEventArgs e)
        {
            // Blocks and BlocksBounds are non-public properties read by reflection, and the two
            // lists are used as parallel: bounds[i] is taken as the area of blocks[i]. A point
            // outside every bound yields an empty string.
            PropertyInfo propertyInfo = ViewInfo.StringInfo.GetType().GetProperty("Blocks", BindingFlags.Instance | BindingFlags.NonPublic);
            var blocks = propertyInfo.GetValue(ViewInfo.StringInfo, null) as List<StringBlock>;
            propertyInfo = ViewInfo.StringInfo.GetType().GetProperty("BlocksBounds", BindingFlags.Instance | BindingFlags.NonPublic);
            var bounds = propertyInfo.GetValue(ViewInfo.StringInfo, null) as List<Rectangle>;
            for(int i = 0; i < bounds.Count; i++)
            {
                if(bounds[i].Contains(e.Location))
                {
                    return blocks[i].Text;
                }
            }
            return string.Empty;
        }

        private void OpenLink()
        {
            // Callers must set PressedLink first; its Link is passed as the target.
            if(LinkClicked != null)
            {
                LinkClicked(this, new LinkClickedEventArgs(PressedLink.Link));
            }
        }

        /// <summary>
        /// Reads tags of the form &lt;link=TARGET&gt;TEXT&lt;/link&gt; one at a time and recurses
        /// on the rest of the string. For "a &lt;link=x&gt;b&lt;/link&gt; c": the target starts at
        /// 2 + 6 = 8, '&gt;' is at 9 and "&lt;/link&gt;" at 11, giving target "x" and text "b";
        /// parsing then continues from 18.
        /// </summary>
        private void ParseText(string text)
        {
            var startTagIndex = text == null ? -1 : text.IndexOf(StartLinkTag);
            if(startTagIndex == -1)
            {
                return;
            }
            var endingTagIndex = text.IndexOf(EndLinkTag);
            if(endingTagIndex == -1)
            {
                return;
            }
            int linkBeginPosition = startTagIndex + StartLinkTag.Length;
            int tagEnd = text.IndexOf("<", linkBeginPosition);
            int linkEndPosition = text.IndexOf(">", linkBeginPosition);
            // A '<' found before the closing '>' of the start tag (or no '<' at all) stops
            // parsing, so this and every later link in the string is skipped.
            if(tagEnd < linkEndPosition)
            {
                return;
            }
            string tmp = text.Substring(linkBeginPosition, linkEndPosition - linkBeginPosition);
            string linkText = text.Substring(linkEndPosition + 1, endingTagIndex - linkEndPosition - 1);
            CreateNewLink(tmp, linkText);
            ParseText(text.Substring(endingTagIndex + EndLinkTag.Length));
        }

        private void UpdateLinks(string text)
        {
            _links.Clear();
            ParseText(text);
        }

        /// <summary>
        /// Informs that a link is clicked and occurs after the link has been clicked.
        /// </summary>
        public event LinkClickedEventHandler LinkClicked;
    }
}
