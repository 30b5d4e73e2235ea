/*
 * Gives the Detection features a COM-visible entry point built on a shared context and invoker.
 * Account builds a new AccountUI on each access, while Deals and Notifications are created once on
 * first use and then reused. The deal importer reads the selection from Deals and returns it as a
 * collection, and the proxy and user settings windows are resolved and displayed inside the
 * invoker's SafeInvoke.
 */
#region Using

using System;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.UI;

#endregion

namespace Lorsatro.SELDATRA.Detection.UI
{
    #region API

    /// <summary>
    /// Defines a Detection manager used to interact with Detection features.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.Guid( "f3df06cf-cf94-4c71-aa92-7c8bf8748e1f" )]
    [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
    public class DetectionUI : API.Detection.UI.IDetectionUI
    {
        private readonly ExecContext _context;
        private readonly ISafeInvoker _invoker;
        private IDealUI _dealUI;
        private INotificationUI _notificationUI;

        /// <summary>
        /// Both dependencies are checked with Enforce.NotNull and handed on to the AccountUI,
        /// DealUI and NotificationUI objects this class creates.
        /// </summary>
        internal DetectionUI(ExecContext context, ISafeInvoker invoker)
        {
            _context = Enforce.NotNull( context );
            _invoker = Enforce.NotNull( invoker );
        }

        API.Detection.UI.IAccountUI IDetectionUI.Account
        {
            // Unlike Deals and Notifications, this getter builds a new AccountUI each time it is
            // read.
            get { return new AccountUI( _context, _invoker ); }
        }

        public IDealUI Deals
        {
            get
            {
                // Created on first access, so every later caller gets the same DealUI.
                if (_dealUI == null)
                    _dealUI = new DealUI( _context, _invoker );
                return _dealUI;
            }
        }

        
        public INotificationUI Notifications
        {
            get
            {
                if ( _notificationUI == null )
                    _notificationUI = new NotificationUI( _context, _invoker );
                return _notificationUI;
            }
        }

        IDealCollection IDetectionUI.ShowDealImporter(bool allowMultiple)
        {
            // The returned collection holds at most one deal, and it is empty when nothing was
            // selected.
            var result = Deals.ListSelectedDeals();
            var col = new DealCollection();
            if ( result.SelectedDeal != null )
                col.Add( result.SelectedDeal );
            return col;
        }

        void IDetectionUI.ShowNewAndUpdatedDeals()
        {            
            Notifications.ShowAlert();            
        }

        void IDetectionUI.ShowProxySettings()
        {
            _invoker.SafeInvoke( () =>
            {
                var window = Resolver.Resolve<IProxyConfigurationDialog>();
                // The dialog is given the engine's current proxy settings before it is displayed.
                window.Initialize( _context.DetectionEngine.UserSettings.ProxySettings );
                window.Display();
            } );
        }
        void IDetectionUI.ShowUserSettings()
        {
            _invoker.SafeInvoke( () =>
            {
                var window = Resolver.Resolve<IUserSettingsView>();
                // The settings view opens on the Connexion tab.
                window.Display( UserSettingsActiveTab.Connexion );
            } );
        }
    }

    #endregion
}
