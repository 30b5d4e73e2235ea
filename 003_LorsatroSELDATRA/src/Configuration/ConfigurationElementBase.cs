using System.Configuration;
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// Typed access to the attributes of a configuration element; a secured string is stored
    /// encrypted by CryptoHelper.
    /// </summary>
    public abstract class ConfigurationElementBase : ConfigurationElement
    {
        protected T GetValue<T>(string name)
        {
            return (T)this[name];
        }

        protected void SetValue(string name, object value)
        {
            this[name] = value;
        }

        protected string GetSecuredString(string name)
        {
            return CryptoHelper.SafeDecrypt(GetValue<string>(name));
        }

        protected void SetSecuredString(string name, string value)
        {
            SetValue(name, CryptoHelper.Encrypt(value));
        }
    }
}
