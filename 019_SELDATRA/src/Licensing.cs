using Lorsatro.SELDATRA.Configuration;

namespace SELDATRA
{
    /// <summary>
    /// The licence values the user configured (Common/Licensing of the machine's SELDATRA.config); none
    /// are shipped, so without them the loader runs in Trial mode.
    /// </summary>
    internal static class Licensing
    {
        private static readonly CommonAppConfig Config = new CommonAppConfig();

        public static string EditorName => Config.EditorName;

        public static string SoftwareName => Config.SoftwareName;

        public static string LicenseKey => Config.LicenseKey;
    }
}
