using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection
{
	/// <summary>
	/// Manages proxy configuration settings.
	/// </summary>
	[Guid("f0961e06-04bb-4796-9eef-a71aba2b6696")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IProxySettings
	{
		/// <summary>
		/// Gets and sets a value which indicates the type of configuration to use.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		ProxyMethod ConfigType { get; set; }
	
		/// <summary>
		/// Gets and sets a value which indicates the script's path in case the configuration
		/// type is based on automatic script location.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		string PACFileAddress { get; set; }

		/// <summary>
		/// Gets and sets a value which indicates the proxy server's address.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 2)]
		string ProxyAddress { get; set; }
	
		/// <summary>
		/// Gets and sets a value which indicates the proxy port.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 3)]
		int ProxyPort { get; set; }

		/// <summary>
		/// Gets and sets a value which indicates the authentication login for the proxy info.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 4)]
		string ProxyLogin { get; set; }

		/// <summary>
		/// Gets and sets a value which indicates the authentication password for the proxy info.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 5)]
		string ProxyPassword { get; set; }

		/// <summary>
		/// Sauvegarde les paramètres du proxy.
		/// </summary>
		[DispId(InteropId.DISPID_METHOD)]
		void Save();
	}

	/// <summary>
	/// Specifies the proxy configuration method.
	/// </summary>
	public enum ProxyMethod
	{
		/// <summary>
		/// Automatically detects the proxy configuration or uses manual parameters.
		/// </summary>
		AutoDetect,

		/// <summary>
		/// Dynamically configures itself by using a proxy auto-configuration (.pac) file,
		/// which specifies the proxy to use for each URL. A proxy auto-configuration file
		/// is a JavaScript function that defines FindProxyForURL(url, host), where "url"
		/// and "host" are strings.
		/// </summary>
		PACFile,

		/// <summary>
		/// Manually specifies the proxy configuration parameters.
		/// </summary>
		Manual
	}
}
