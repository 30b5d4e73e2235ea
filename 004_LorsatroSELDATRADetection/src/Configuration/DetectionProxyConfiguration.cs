/*
 * Exposes the proxy settings of a user configuration section as editable properties. The
 * constructor copies the section's proxy values into plain properties. Edits to those properties
 * stay local until Save writes them back into the section, saves the owning DetectionUserConfig
 * and then calls ServiceWrapper.ResetConnection.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Services;

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("525d9efe-1d48-4364-bd18-970c9283e411")]
    public class DetectionProxyConfiguration : IProxySettings
    {
        private readonly DetectionUserConfig _config;
        private readonly DetectionUserConfigSection _section;

        internal DetectionProxyConfiguration(DetectionUserConfig config, DetectionUserConfigSection section)
        {
            _config = config;
            _section = section;

            // The values are copied once here, so later changes to the section are not seen by
            // this object.
            ConfigType = _section.Proxy.ConfigType;
            PACFileAddress = _section.Proxy.PACFileAddress;
            ProxyAddress = _section.Proxy.ProxyAddress;
            ProxyPort = _section.Proxy.ProxyPort;
            ProxyLogin = _section.Proxy.ProxyLogin;
            ProxyPassword = _section.Proxy.ProxyPassword;
        }

        public bool UsePACFile { get; set; }

        public bool UseProxy { get; set; }

        #region IProxySettings Members

        public ProxyMethod ConfigType { get; set; }

        public string PACFileAddress { get; set; }

        public string ProxyAddress { get; set; }

        public string ProxyLogin { get; set; }

        public string ProxyPassword { get; set; }

        public int ProxyPort { get; set; }


        public void Save()
        {
            // The section is updated before _config.Save, so that the values being saved include
            // these edits.
            _section.Proxy.ConfigType = ConfigType;
            _section.Proxy.PACFileAddress = PACFileAddress;
            _section.Proxy.ProxyAddress = ProxyAddress;
            _section.Proxy.ProxyPort = ProxyPort;
            _section.Proxy.ProxyLogin = ProxyLogin;
            _section.Proxy.ProxyPassword = ProxyPassword;

            _config.Save();
            // Runs only after the save, so ResetConnection is not reached if _config.Save throws.
            ServiceWrapper.ResetConnection();
        }

        #endregion
    }
}
