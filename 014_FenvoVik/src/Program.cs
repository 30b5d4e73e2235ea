using System;
using System.Configuration;
using Lorsatro;
using FenvoVik.Clients;
using FenvoVik.Configuration;
using FenvoVik.Context;
using FenvoVik.Controllers;
using FenvoVik.Infrastructure;

// The update check of the alert polling (Lorsatro.SELDATRA.Updater.ZalvatroUpdater) builds the SoapClient.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Lorsatro.SELDATRA.Alert")]

namespace FenvoVik
{
    /// <summary>
    /// Started by UpdaterLauncher with the client application's context ("/AppId:.." …), or without it after a
    /// self-update restart (the context saved before the restart is read back). Updates itself first, then the
    /// client application.
    /// </summary>
    internal static class Program
    {
        private const string UpdateSectionName = "update";

        private static int Main(string[] args)
        {
            LogHelper.Initialize();
            var logger = LogManager.GetCurrentClassLogger();
            try
            {
                var config = (UpdateConfigSection)ConfigurationManager.GetSection(UpdateSectionName);
                var context = ClientAppContext.Load(args);
                var client = new SoapClient(config.UpdateServerUrl, context);

                new SelfUpdateController(context).Update(client);

                LogHelper.SwitchToClientApplication(context.AppId);
                new ClientAppUpdateController(context).Update(client);
                return 0;
            }
            catch (Exception ex)
            {
                logger.Critical(ex);
                return 1;
            }
        }
    }
}
