/*
 * Maps the UI element of the per-user configuration file. Its displayAlerts attribute defaults to
 * true when absent, and DetectionUserConfig.DisplayAlerts reads and writes it.
 */
#region Using

using System.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    public class UIElement : ConfigurationElement
    {
        private const string DisplayAlertsKey = "displayAlerts";

        [ConfigurationProperty(DisplayAlertsKey, DefaultValue = true)]
        public bool DisplayAlerts
        {
            get { return GetValue<bool>(DisplayAlertsKey); }
            set { SetValue(DisplayAlertsKey, value); }
        }

        /// <summary>
        /// Unboxes the raw attribute, so T must be bool for the one property here.
        /// </summary>
        private T GetValue<T>(string name)
        {
            return (T)this[name];
        }

        private void SetValue(string name, object value)
        {
            this[name] = value;
        }
    }
}
