/*
 * Sets up logging by writing the current application id into the log4net global "appId" property
 * and reloading the XML configuration after each switch. Initialize starts in updater mode and
 * then selects log4net as the logging backend.
 */
using Lorsatro.Logging;
using log4net;
using log4net.Config;

namespace FenvoVik.Infrastructure
{
    internal static class LogHelper
    {
        private const string PropertyAppId = "appId";
        private const string UpdaterAppId = "UPDATER";

        public static void Initialize()
        {
            SwitchToUpdater();
            LogManager.UseLog4Net();
        }

        public static void SwitchToClientApplication(string appId)
        {
            GlobalContext.Properties[PropertyAppId] = appId;
            XmlConfigurator.Configure();
        }

        public static void SwitchToUpdater()
        {
            SwitchToClientApplication(UpdaterAppId);
        }
    }
}
