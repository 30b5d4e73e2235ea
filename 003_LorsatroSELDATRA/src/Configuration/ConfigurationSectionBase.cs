/*
 * Gives configuration sections typed helpers to read and write their properties by name. The Get
 * helpers differ only in what they do when the name is not among the section's declared
 * properties.
 */
using System;
using System.Configuration;

namespace Lorsatro.SELDATRA.Configuration
{
    public abstract class ConfigurationSectionBase : ConfigurationSection
    {
        #region Methods

        protected T GetElement<T>(string name) where T : ConfigurationElement, new()
        {
            if (Properties.Contains(name))
            {
                return (T) this[name];
            }
            // An undeclared element name yields a fresh default element instead of failing.
            return new T();
        }

        protected T GetValue<T>(string name)
        {
            // This helper has no Contains check, unlike GetElement and SafeGetValue.
            return (T) this[name];
        }

        protected T SafeGetValue<T>(string name)
        {
            if (Properties.Contains(name))
            {
                return (T) this[name];
            }
            // An undeclared name yields the type's default, for example 0 for int or null for
            // string.
            return default(T);
        }

        protected void SetValue(string name, object value)
        {
            this[name] = value;
        }

        #endregion
    }
}
