#region Using

using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Service.Dal;

#endregion

namespace Lorsatro.SELDATRA.Detection
{
    /// <summary>
    ///   classe permettant d'accéder aux pages importantes du site Web ZALVATRO
    /// </summary>
    /// <remarks>
    ///   Classe imaginée : la création des URLs doit relever du serveur, pas du client. En effet,
    ///   les URLs dépendent d'une part de l'environnement dans lequel on se trouve et d'autre part
    ///   des nouveaux liens que ZALVATRO va proposer. Dans les deux cas, il s'agit de lier les URLs
    ///   du site mobile avec les URLs en production.
    /// </remarks>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("FF45C521-4154-45fa-9BF9-FE8DDD5DAA0C")]
    public class ZalvatroWebSite : IZalvatroWebSite
    {
        private readonly ErrorManager _errorManager;
        private readonly ServiceWrapper _svcWrapper;

        public ZalvatroWebSite(ServiceWrapper svcWrapper, ErrorManager errorManager)
        {
            _svcWrapper = svcWrapper;
            _errorManager = errorManager;
        }

        /// <summary>
        /// Returns an empty string on failure and records the error in the shared manager, which
        /// the engine reports through GetLastError.
        /// </summary>
        private string RetrieveDealLink(Func<int, string> linkProvider, int dealId)
        {
            string url = string.Empty;
            try
            {
                url = linkProvider(dealId);
                // A successful lookup also clears any error left by an earlier engine call.
                _errorManager.Clear();
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
            }
            return url;
        }

        private string RetrieveStandardLink(Func<string> linkProvider)
        {
            string url = string.Empty;
            try
            {
                url = linkProvider();
                _errorManager.Clear();
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
            }
            return url;
        }

        #region Implementation of IZalvatroWebSite

        public string AlertSubscriptionPageUrl
        {
            // Each read calls the service again; nothing is cached.
            get { return RetrieveStandardLink(_svcWrapper.GetLinkSubscribe); }
        }

        public string HomePageUrl
        {
            get { return RetrieveStandardLink(_svcWrapper.GetLinkHomePage); }
        }

        public string SupportPageUrl
        {
            get { return RetrieveStandardLink(_svcWrapper.GetLinkHelpPage); }
        }

        public string GetDIEPageUrl(int dealId)
        {
            return RetrieveDealLink(_svcWrapper.GetLinkDIE, dealId);
        }

        public string GetDealPageUrl(int dealId)
        {
            return RetrieveDealLink(_svcWrapper.GetLinkAffairDetailPage, dealId);
        }

        #endregion
    }
}
