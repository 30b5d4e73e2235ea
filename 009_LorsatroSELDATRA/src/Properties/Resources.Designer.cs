using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Lorsatro.SELDATRA.UI.Properties
{
    /// <summary>
    /// The images of the UI assembly (Properties/Resources.resx); public, as the processing UI's
    /// report view uses the message icons.
    /// </summary>
    public static class Resources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                return _resourceManager ?? (_resourceManager = new ResourceManager("Lorsatro.SELDATRA.UI.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        public static CultureInfo Culture { get; set; }

        public static Bitmap subscribe_16
        {
            get { return (Bitmap)ResourceManager.GetObject("subscribe_16", Culture); }
        }

        public static Bitmap error_16
        {
            get { return (Bitmap)ResourceManager.GetObject("error_16", Culture); }
        }

        public static Bitmap info_16
        {
            get { return (Bitmap)ResourceManager.GetObject("info_16", Culture); }
        }

        public static Bitmap warning_16
        {
            get { return (Bitmap)ResourceManager.GetObject("warning_16", Culture); }
        }
    }
}
