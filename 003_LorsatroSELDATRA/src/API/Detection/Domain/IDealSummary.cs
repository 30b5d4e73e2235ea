using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
	/// <summary>
	/// Represents a deal for which you have to know only few information (Id, subject, reference, 
	/// principal contractor name and deadline).
	/// </summary>
	[Guid("398a1177-e48e-4e8a-a9a9-940d17e450b6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IDealSummary
	{
		/// <summary>
		/// Gets a unique Id that identifies this deal for the web service.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		int Id { get; set; }

		/// <summary>
		/// Subject of this deal.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		string Subject { get; set; }

		/// <summary>
		/// A specific reference on this deal.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 2)]
		string Reference { get; set; }

		/// <summary>
		/// Gets or sets the deal publisher's title.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 3)]
		string Title { get; set; }

		/// <summary>
		/// Indicates the contractor's name.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 4)]
		string ContractorName { get; set; }

		/// <summary>
		/// Gets or sets the deal deadline.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 5)]
		DateTime DeadLine { get; set; }

		/// <summary>
        /// Gets or sets the departements list of the deal.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 6)]
        string Departements { get; set; }
	}
}
