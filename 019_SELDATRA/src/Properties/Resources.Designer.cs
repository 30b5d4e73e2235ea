using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SELDATRA.Properties
{
    /// <summary>
    /// The tray program's images (Properties/Resources.resx): the tray icons and the logo of the main window.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get { return _resourceManager ?? (_resourceManager = new ResourceManager("SELDATRA.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Icon icon_white
        {
            get { return (Icon)ResourceManager.GetObject("icon_white", Culture); }
        }

        internal static Icon icon_black
        {
            get { return (Icon)ResourceManager.GetObject("icon_black", Culture); }
        }

        internal static Icon icon_warning
        {
            get { return (Icon)ResourceManager.GetObject("icon_warning", Culture); }
        }

        internal static Bitmap Logo_ZALVATRO_LPR
        {
            get { return (Bitmap)ResourceManager.GetObject("Logo_ZALVATRO_LPR", Culture); }
        }
    }
}
