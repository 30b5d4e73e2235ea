/*
 * Maps a proxy configuration element to typed properties kept in the base element's property bag,
 * each with a default. During deserialization, an alternate set of attribute names (address,
 * login, port and others) is accepted and copied onto the current properties. Accepting any of
 * them sets NeedUpdgrade.
 */
namespace Lorsatro.SELDATRA.Detection.Configuration
{
   using System.Configuration;

   using Lorsatro.SELDATRA.API.Detection;

   public class ProxyElement: ConfigurationElement
   {
      private const string ConfigTypeKey = "method";

      private const string PACFileAddressKey = "pacFileAddress";

      private const string ProxyAddressKey = "proxyAddress";

      private const string ProxyLoginKey = "proxyLogin";

      private const string ProxyPasswordKey = "proxyPassword";

      private const string ProxyPortKey = "proxyPort";

      [ConfigurationProperty(ConfigTypeKey, DefaultValue = "AutoDetect")]
      public ProxyMethod ConfigType
      {
         get { return GetValue<ProxyMethod>(ConfigTypeKey); }
         set { SetValue(ConfigTypeKey, value); }
      }

      /// <summary>
      /// This is not declared as a ConfigurationProperty, so it is never read from or written to
      /// the configuration file. Only OnDeserializeUnrecognizedAttribute sets it, and only to true.
      /// </summary>
      public bool NeedUpdgrade
      {
         get;
         private set;
      }

      [ConfigurationProperty(PACFileAddressKey, DefaultValue = "")]
      public string PACFileAddress
      {
         get { return GetValue<string>(PACFileAddressKey); }
         set { SetValue(PACFileAddressKey, value); }
      }

      [ConfigurationProperty(ProxyAddressKey, DefaultValue = "")]
      public string ProxyAddress
      {
         get { return GetValue<string>(ProxyAddressKey); }
         set { SetValue(ProxyAddressKey, value); }
      }

      [ConfigurationProperty(ProxyLoginKey, DefaultValue = "")]
      public string ProxyLogin
      {
         get { return GetValue<string>(ProxyLoginKey); }
         set { SetValue(ProxyLoginKey, value); }
      }

      [ConfigurationProperty(ProxyPasswordKey, DefaultValue = "")]
      public string ProxyPassword
      {
         get { return GetValue<string>(ProxyPasswordKey); }
         set { SetValue(ProxyPasswordKey, value); }
      }

      [ConfigurationProperty(ProxyPortKey, DefaultValue = 80)]
      public int ProxyPort
      {
         get { return GetValue<int>(ProxyPortKey); }
         set { SetValue(ProxyPortKey, value); }
      }

      /// <summary>
      /// The configuration system calls this for each attribute that has no declared property.
      /// Returning true accepts the attribute instead of letting it fail as unrecognized.
      /// </summary>
      protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
      {
         var need = true;
         int number;

         switch (name)
         {
            case "address":
               ProxyAddress = value;
               break;
            case "autoConfigurationFile":
               PACFileAddress = value;
               break;
            case "login":
               ProxyLogin = value;
               break;
            case "password":
               ProxyPassword = value;
               break;
            case "port":
               // A non-numeric port such as "abc" falls back to 80, the same as ProxyPort's
               // default.
               if (!int.TryParse(value, out number))
                  number = 80;
               ProxyPort = number;
               break;
            // Only the exact lowercase "true" selects AutoDetect. Any other value selects PACFile
            // if PACFileAddress is already non-empty, which requires autoConfigurationFile to have
            // been handled earlier. Otherwise ConfigType is left unchanged.
            case "useDefaultProxy":
               if (value == "true")
                  ConfigType = ProxyMethod.AutoDetect;
               else if (!string.IsNullOrEmpty(PACFileAddress))
                  ConfigType = ProxyMethod.PACFile;
               break;
            default:
               need = base.OnDeserializeUnrecognizedAttribute(name, value);
               break;
         }
         
         // The alternate names always set the flag. Other names set it only when the base class
         // accepts them.
         if (need)
            NeedUpdgrade = true;

         return need;
      }

      /// <summary>
      /// This casts the stored object directly, so T must be the property's declared type, for
      /// example int for ProxyPort.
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
