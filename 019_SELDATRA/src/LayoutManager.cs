using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.UI.Utils;

namespace SELDATRA
{
    /// <summary>
    /// The look and feel set at start, before the loader exists: the skins of the common UI, the one of
    /// the editor the user's licence names (the loader's context replaces this one).
    /// </summary>
    internal static class LayoutManager
    {
        public static void SetLayout()
        {
            new ExecContext(null).LicenceManager.Setup(Licensing.EditorName, Licensing.SoftwareName, Licensing.LicenseKey);
            DXHelper.SetupSkin();
        }
    }
}
