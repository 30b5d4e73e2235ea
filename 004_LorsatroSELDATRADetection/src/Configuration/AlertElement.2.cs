/*
 * Maps the alert element of the per-user configuration file. Its frequency attribute is exposed as
 * an int, and the TwoHours value of AlertFrequency is used when the attribute is absent.
 */
#region Using

using System.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    public class AlertElement : ConfigurationElement
    {
        private const string FrequencyKey = "frequency";

        [ConfigurationProperty(FrequencyKey, DefaultValue = (int)Api.Detection.Services.AlertFrequency.TwoHours)]
        public int Frequency
        {
            get { return GetValue<int>(FrequencyKey); }
            set { SetValue(FrequencyKey, value); }
        }

        /// <summary>
        /// The cast unboxes the stored attribute value, so T must match the property's declared
        /// type.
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
