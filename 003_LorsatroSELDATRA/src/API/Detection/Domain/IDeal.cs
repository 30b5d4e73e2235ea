using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
	/// <summary>
	/// Represents a detailed deal 
	/// </summary>
	[Guid("af76d763-d1cc-4cbc-ba4f-b888ba09f031")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IDeal
	{
		/// <summary>
		/// Gets the deal's unique Id
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		int Id { get; }

		/// <summary>
		/// Gets the deal's reference
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		string Reference { get; }

		/// <summary>
		/// Gets the deal's subject
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 2)]
		string Subject { get; }

		/// <summary>
		/// Gets the collection of activities related to this deal.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 3)]
		IActivityCollection Activities { get; }

		/// <summary>
		/// Gets the site (if exists) of the deal's tender (if exists).
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 4)]
		ITender Tender { get; }

		/// <summary>
		/// Gets the site (if exists) of the deal's lot (if exists).
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 5)]
		ILot Lot { get; }

		/// <summary>
		/// Gets the principal contractor of the deal.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 6)]
		ICompany Contractor { get; }

		/// <summary>
		/// Gets the supervisor company of the deal.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 7)]
		ICompany Supervisor { get; }

		/// <summary>
		/// Gets the deal's deadline
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 8)]
		DateTime DeadLine { get; }

		/// <summary>
		/// Gets the deal's territories
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 9)]
		ITerritoryCollection Territories { get; }

		/// <summary>
		/// Gets the deal's DCE files
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 10)]
		IDCEFileCollection DCEFiles { get; }

		/// <summary>
        /// Gets the deal's first published date.
        /// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 11)]
		DateTime PublishedOn { get; }

		/// <summary>
        /// Gets the deal's market type
        /// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 13)]
		IMarketType MarketType { get; }

		/// <summary>
        /// Gets the deal's procedure type
        /// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 14)]
		IProcedureType ProcedureType { get; }

		/// <summary>
        /// Gets the deal's restriction type
        /// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 15)]
		RestrictionType IsRestricted { get; }

		/// <summary>
        /// Gets the deal's last modification date
        /// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 16)]
		DateTime LastModifiedOn { get; }

		/// <summary>
		/// Boolean value indicating whether the Deal is private or not.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 17)]
		bool IsPrivate { get; }

		/// <summary>
		/// Gets the deal's notice.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 18)]
		INotice Notice { get; }

		/// <summary>
		/// Gets the deal's DIE.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 19)]
		IDIE DIE { get; }

		/// <summary>
		/// Gets the deal's origin Url.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 20)]
		string OriginUrl { get; }
	}
}
