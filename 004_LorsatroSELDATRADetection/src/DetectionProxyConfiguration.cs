#region Using

using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection;
using Lorsatro.SELDATRA.Detection.Configuration;

#endregion

namespace Lorsatro.SELDATRA.Detection
{
    /// <summary>
    ///   Paramètres de proxy
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("525D9EFE-1D48-4364-BD18-970C9283E411")]
    public class DetectionProxyConfiguration : IProxySettings
    {
        private readonly DetectionUserConfig _config;
        private readonly DetectionUserConfigSection _section;

        /// <summary>
        /// The values are copied from the section at construction. Changes to these properties
        /// reach the section only when Save is called.
        /// </summary>
        public DetectionProxyConfiguration(DetectionUserConfig config, DetectionUserConfigSection section)
        {
            _config = config;
            _section = section;
            ConfigType = _section.Proxy.ConfigType;
            PACFileAddress = _section.Proxy.PACFileAddress;
            ProxyAddress = _section.Proxy.ProxyAddress;
            ProxyPort = _section.Proxy.ProxyPort;
            ProxyLogin = _section.Proxy.ProxyLogin;
            // UsePACFile and UseProxy are neither loaded nor saved here; only ConfigType persists
            // the access method.
            ProxyPassword = _section.Proxy.ProxyPassword;
        }

        #region Implementation of IProxySettings

        /// <summary>
        ///   permet de configurer le mode d'accès au serveur
        /// </summary>
        public ProxyMethod ConfigType { get; set; }

        /// <summary>
        ///   Obtient ou définit l'adresse du fichier PAC
        /// </summary>
        public string PACFileAddress { get; set; }

        /// <summary>
        ///   Obient ou définit l'adresse du proxy
        /// </summary>
        public string ProxyAddress { get; set; }

        /// <summary>
        ///   Obtient ou définit le login du proxy
        /// </summary>
        public string ProxyLogin { get; set; }

        /// <summary>
        ///   Obtient ou définit le mot de passe du proxy
        /// </summary>
        public string ProxyPassword { get; set; }

        /// <summary>
        ///   Obtient ou définit le port du proxy
        /// </summary>
        public int ProxyPort { get; set; }

        /// <summary>
        ///   indique si l'utilisateur souhaite utiliser un fichier de configuration pour la configuration du proxy
        /// </summary>
        public bool UsePACFile { get; set; }

        /// <summary>
        ///   indique si l'utilisateur souhaite paramétrer son accès au serveur via un proxy
        /// </summary>
        public bool UseProxy { get; set; }

        /// <summary>
        ///   méthode permettant de sauvegarder les paramètres de proxy de Zalvatro Alert
        /// </summary>
        public void Save()
        {
            _section.Proxy.ConfigType = ConfigType;
            _section.Proxy.PACFileAddress = PACFileAddress;
            _section.Proxy.ProxyAddress = ProxyAddress;
            _section.Proxy.ProxyPort = ProxyPort;
            _section.Proxy.ProxyLogin = ProxyLogin;
            _section.Proxy.ProxyPassword = ProxyPassword;
            _config.Save();
        }

        #endregion
    }
}
