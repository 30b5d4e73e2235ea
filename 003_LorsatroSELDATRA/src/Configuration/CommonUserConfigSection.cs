/*
 * User-level configuration section for the default storage folder and the saved form states.
 */
using System;
using System.Configuration;

namespace Lorsatro.SELDATRA.Configuration
{
    public class CommonUserConfigSection : ConfigurationSectionBase
    {
        private const string DefaultStorageFolderKey = @"defaultStorageFolder";
        private const string FormsKey = @"Forms";

        [ConfigurationProperty(DefaultStorageFolderKey, DefaultValue = "")]
        public string DefaultStorageFolder
        {
            get
            {
                var data = GetValue<string>(DefaultStorageFolderKey);
                // A null or empty stored value falls back to the user's Personal folder, so
                // storing an empty string brings back that default.
                if (string.IsNullOrEmpty(data))
                    data = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                return data;
            }

            set
            {
                SetValue(DefaultStorageFolderKey, value);
            }
        }

        [ConfigurationProperty(FormsKey)]
        internal FormStateElementCollection Forms
        {
            get
            {
                var collection = SafeGetValue<FormStateElementCollection>(FormsKey);
                // When the section has no Forms collection, a new empty one is returned and a
                // Forms property is registered on the section.
                if (collection == null)
                {
                    collection = new FormStateElementCollection();
                    Properties.Add(new ConfigurationProperty(FormsKey, typeof(FormStateElementCollection)));
                }

                return collection;
            }
        }
    }
}
