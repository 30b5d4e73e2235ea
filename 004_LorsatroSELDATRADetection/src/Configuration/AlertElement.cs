/*
 * Declares a configuration element with one integer attribute, "frequency", whose value is read
 * and written through the base class's keyed accessors and defaults to 120.
 */
using System.Configuration;
using Lorsatro.SELDATRA.Configuration;

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    public class AlertElement : ConfigurationElementBase
    {
        private const string FrequencyKey = "frequency";

        [ConfigurationProperty(FrequencyKey, DefaultValue = 120)]
        public int Frequency
        {
            get { return GetValue<int>(FrequencyKey); }
            set { SetValue(FrequencyKey, value); }
        }
    }
}
