using DevExpress.XtraEditors.ViewInfo;

namespace Lorsatro.SELDATRA.UI.DX
{
    /// <summary>
    /// The view info of a <see cref="LinkLabelControl"/>: the label's measuring and layout, whose laid-out
    /// blocks the control hit-tests to find the link under the mouse.
    /// </summary>
    public class LinkLabelControlViewInfo : LabelControlViewInfo
    {
        public LinkLabelControlViewInfo(LinkLabelControl owner)
            : base(owner)
        {
        }
    }
}
