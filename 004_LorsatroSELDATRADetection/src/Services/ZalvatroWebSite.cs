/*
 * Resolves page addresses of the service's web site. Each property or method takes an engine link
 * getter from the current execution context at call time and passes it to one of two helpers. A
 * helper calls Reset on the error manager and invokes the getter. If the getter throws, the helper
 * logs the exception, reports it to the error manager and returns an empty string. The
 * display-page method returns an empty string without calling anything.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;
using Log = Lorsatro.SELDATRA.Infrastructure.Log;

namespace Lorsatro.SELDATRA.Detection.Services
{
    [Guid("ff45c521-4154-45fa-9bf9-fe8ddd5daa0c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ZalvatroWebSite : IZalvatroWebSite
    {
        private readonly ErrorManager _errorManager;

        internal ZalvatroWebSite(ErrorManager errorManager)
        {
            _errorManager = errorManager;
        }

        /// <summary>
        /// Wraps link getters keyed by a deal identifier; Reset runs before the lookup, so any
        /// error notified here follows it.
        /// </summary>
        private string RetrieveDealLink(Func<int, string> linkProvider, int dealId)
        {
            // Starts empty so a failed lookup returns string.Empty rather than null.
            string linkUrl = string.Empty;
            try
            {
                _errorManager.Reset();
                linkUrl = linkProvider(dealId);
            }
            catch (Exception ex)
            {
                Log.Default.Error(ex.ToString());
                _errorManager.Notify(ex);
            }

            return linkUrl;
        }

        /// <summary>
        /// Same pattern as RetrieveDealLink, for getters that take no argument.
        /// </summary>
        private string RetrieveStandardLink(Func<string> linkProvider)
        {
            string linkUrl = string.Empty;
            try
            {
                _errorManager.Reset();
                linkUrl = linkProvider();
            }
            catch (Exception ex)
            {
                Log.Default.Error(ex.ToString());
                _errorManager.Notify(ex);
            }

            return linkUrl;
        }

        string IZalvatroWebSite.AlertSubscriptionPageUrl
        {
            get
            {
                return this.RetrieveStandardLink(
                    ExecContext.Current.InternalDetectionEngine.GetLinkSubscribe);
            }
        }

        string IZalvatroWebSite.HomePageUrl
        {
            get
            {
                return this.RetrieveStandardLink(
                    ExecContext.Current.InternalDetectionEngine.GetLinkHomePage);
            }
        }

        string IZalvatroWebSite.SupportPageUrl
        {
            get
            {
                return this.RetrieveStandardLink(
                    ExecContext.Current.InternalDetectionEngine.GetLinkHelpPage);
            }
        }

        /// <summary>
        /// Ignores both arguments and returns an empty string.
        /// </summary>
        string IZalvatroWebSite.GetDCEDisplayPageUrl(int dealId, string fileType)
        {
            return string.Empty;
        }

        string IZalvatroWebSite.GetDCEFilePageUrl(int dealId)
        {
            return this.RetrieveDealLink(
                ExecContext.Current.InternalDetectionEngine.GetLinkDCEPage, dealId);
        }

        string IZalvatroWebSite.GetDIEPageUrl(int dealId)
        {
            return this.RetrieveDealLink(
                ExecContext.Current.InternalDetectionEngine.GetLinkDIE, dealId);
        }

        string IZalvatroWebSite.GetDealPageUrl(int dealId)
        {
            return this.RetrieveDealLink(
                ExecContext.Current.InternalDetectionEngine.GetLinkDealDetail, dealId);
        }

        #region Extensions

        /// <summary>
        /// Public members outside the interface that use the same error-reporting wrapper.
        /// </summary>
        public string GetFullAccountActivationPageUrl()
        {
            return this.RetrieveStandardLink(
                ExecContext.Current.InternalDetectionEngine.GetLinkFullAccountActivation);
        }

        public string GetLinkEditorPartnership()
        {
            return this.RetrieveStandardLink(
                ExecContext.Current.InternalDetectionEngine.GetLinkEditorPartnership);
        }

        #endregion
    }
}
