#region Using

using Lorsatro.SELDATRA.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    /// <summary>
    /// Configuration class to retrieve basic user settings.
    /// </summary>
    public class DetectionUserConfigSection : ConfigurationSectionBase
    {
        #region Constants

        /// <summary>
        /// These keys are the child element names inside the saved section. Renaming one detaches
        /// the settings already stored under the old name.
        /// </summary>
        private const string AccountElementKey = "Account";

        private const string AlertElementKey = "Alert";

        private const string ConnectionElementKey = "Connection";

        private const string ProxyElementKey = "Proxy";

        private const string UIElementKey = "UI";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectionUserConfigSection" /> class.
        /// </summary>
        public DetectionUserConfigSection()
        {
        }

        #endregion

        /// <summary>
        /// Gets or sets an instance of <see cref="AccountElement"/>.
        /// </summary>
        [System.Configuration.ConfigurationProperty(AccountElementKey)]
        public AccountElement Account
        {
            // Each child element is read through GetElement and replaced as a whole through
            // SetValue. Assigning a new element swaps the entire group, not single attributes.
            get { return GetElement<AccountElement>( AccountElementKey ); }
            set { SetValue( AccountElementKey, value ); }
        }

        /// <summary>
        /// Gets or sets an instance of <see cref="AlertElement"/>.
        /// </summary>
        [System.Configuration.ConfigurationProperty(AlertElementKey)]
        public AlertElement Alert
        {
            // No DefaultValue is declared for element properties. A missing child element falls
            // back to whatever defaults its own attributes declare.
            get { return GetElement<AlertElement>( AlertElementKey ); }
            set { SetValue( AlertElementKey, value ); }
        }

        /// <summary>
        /// Gets or sets an instance of <see cref="ConnectionElement"/>.
        /// </summary>
        [System.Configuration.ConfigurationProperty(ConnectionElementKey)]
        public ConnectionElement Connection
        {
            // The Connection element carries the account, password and user ID. Its password goes
            // through the secured-string helpers of ConnectionElement.
            get { return GetElement<ConnectionElement>( ConnectionElementKey ); }
            set { SetValue( ConnectionElementKey, value ); }
        }

        /// <summary>
        /// Gets or sets an instance of <see cref="ProxyElement"/>.
        /// </summary>
        [System.Configuration.ConfigurationProperty(ProxyElementKey)]
        public ProxyElement Proxy
        {
            get { return GetElement<ProxyElement>( ProxyElementKey ); }
            set { SetValue( ProxyElementKey, value ); }
        }
        /// <summary>
        /// Gets or sets an instance of <see cref="UIElement"/>.
        /// </summary>
        [System.Configuration.ConfigurationProperty(UIElementKey)]
        public UIElement UI
        {
            // The UI element holds only the displayAlerts flag, which defaults to true.
            get { return GetElement<UIElement>( UIElementKey ); }
            set { SetValue( UIElementKey, value ); }
        }
    }
}
