/*
 * Maps the Detection section of the per-user configuration file, grouping alert, connection, proxy
 * and UI child elements together with a default storage folder. DetectionUserConfig loads or
 * creates this section and reads its settings through these properties.
 */
#region Using

using System;
using System.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    public class DetectionUserConfigSection : ConfigurationSection
    {
        private const string AlertElementKey = "Alert";
        private const string ConnectionElementKey = "Connection";
        private const string ProxyElementKey = "Proxy";
        private const string UIElementKey = "UI";

        /// <summary>
        /// The configuration system returns child elements as element objects carrying their own
        /// defaults even when the file lacks them, so DetectionUserConfig dereferences them without
        /// null checks.
        /// </summary>
        [ConfigurationProperty("Alert")]
        public AlertElement Alert
        {
            get { return GetValue<AlertElement>(AlertElementKey); }
            set { SetValue(AlertElementKey, value); }
        }

        [ConfigurationProperty("Connection")]
        public ConnectionElement Connection
        {
            get { return GetValue<ConnectionElement>(ConnectionElementKey); }
            set { SetValue(ConnectionElementKey, value); }
        }

        [ConfigurationProperty("defaultStorageFolder", DefaultValue = "")]
        public string DefaultStorageFolder
        {
            get
            {
                var defaultStorageFolder = GetValue<string>("defaultStorageFolder");
                // A missing or empty attribute falls back to the user's Documents folder at read
                // time. The fallback is never written back, so the stored value stays empty until
                // a caller sets one.
                if (string.IsNullOrEmpty(defaultStorageFolder))
                {
                    defaultStorageFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }
                return defaultStorageFolder;
            }
            set { SetValue("defaultStorageFolder", value); }
        }

        [ConfigurationProperty("Proxy")]
        public ProxyElement Proxy
        {
            get { return GetValue<ProxyElement>(ProxyElementKey); }
            set { SetValue(ProxyElementKey, value); }
        }

        [ConfigurationProperty("UI")]
        public UIElement UI
        {
            get { return GetValue<UIElement>(UIElementKey); }
            set { SetValue(UIElementKey, value); }
        }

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
