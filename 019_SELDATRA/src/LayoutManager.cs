using Lorsatro.SELDATRA.UI.Utils;

namespace SELDATRA
{
    /// <summary>
    /// The look and feel set at start: the skins of the common UI.
    /// </summary>
    internal static class LayoutManager
    {
        public static void SetLayout()
        {
            DXHelper.SetupSkin();
        }
    }
}
