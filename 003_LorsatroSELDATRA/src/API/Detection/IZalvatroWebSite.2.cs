using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection
{
	/// <summary>
	/// Manage Zalvatro Web site settings.
	/// </summary>
	[Guid("4c5961e0-25cf-48e9-a645-74f7d67762ad")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IZalvatroWebSite
	{
		/// <summary>
		/// Gets an Url used to describe Zalvatro's Web site homepage address.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		string HomePageUrl { get; }

		/// <summary>
		/// Gets an Url used to describe Zalvatro's Web site support page address.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		string SupportPageUrl { get; }
	
		/// <summary>
		/// Gets an Url used to describe Zalvatro's Web site alert subscription page address.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 2)]
		string AlertSubscriptionPageUrl { get; }

		/// <summary>
		/// Returns the URL of the page displaying the DIE information produced from a deal.
		/// </summary>
		/// <param name="dealId">Deal uniq id.</param>
		/// <returns>An Url.</returns>
		[DispId(InteropId.DISPID_METHOD)]
		string GetDIEPageUrl(int dealId);

		/// <summary>
		/// Returns the URL of the page displaying information on a deal.
		/// </summary>
		/// <param name="dealId">Deal uniq id.</param>
		/// <returns>An Url.</returns>
		[DispId(InteropId.DISPID_METHOD + 1)]
		string GetDealPageUrl(int dealId);

		/// <summary>
		/// Returns the URL of the page which offers to download a deal's DCE file.
		/// </summary>
        /// <param name="dealId">Deal uniq id.</param>
		/// <param name="fileType">A DCE File Type (for example "RC").</param>
		/// <returns>An Url.</returns>
		[DispId(InteropId.DISPID_METHOD + 2)]
		string GetDCEFilePageUrl(int dealId, string fileType);
	}
}
