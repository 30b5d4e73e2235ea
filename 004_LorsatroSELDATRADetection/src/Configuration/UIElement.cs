#region Using

using System.Configuration;
using Lorsatro.SELDATRA.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    /// <summary>
    /// Represents the UI element in the DetectionUserConfigSection.
    /// </summary>
    public class UIElement : ConfigurationElementBase
    {
        #region Constants

        private const string DisplayAlertsKey = "displayAlerts";

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether alerts are displayed.
        /// </summary>
        /// <value><c>true</c> if alerts are displayed; otherwise, <c>false</c>.</value>
        [ConfigurationProperty(DisplayAlertsKey, DefaultValue = true)]
        public bool DisplayAlerts
        {
            // Because DefaultValue is true, an absent displayAlerts attribute means alerts are
            // shown unless the setting is explicitly turned off.
            get { return GetValue<bool>(DisplayAlertsKey); }
            set { SetValue(DisplayAlertsKey, value ); }
        }
        #endregion

    }
}
