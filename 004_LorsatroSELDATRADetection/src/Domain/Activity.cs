using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("bd19107e-876c-43c7-9263-25b06a45eead")]
	public class Activity : IActivity
	{
		#region Private fields

		/// <summary>
		/// Readonly, so the values given at construction never change.
		/// </summary>
		private readonly string _code;
		private readonly string _description;

		#endregion
		#region Constructors/destructor

		/// <summary>
		/// The only public-facing way to build an activity. The code and description are stored
		/// unchanged.
		/// </summary>
		internal Activity(string code, string description)
		{
			_code = code;
			_description = description;
		}

		/// <summary>
		/// Leaves both fields null. This constructor is reachable only inside the class.
		/// </summary>
		private Activity()
		{
		}

		#endregion
		#region IIULMActivity Members

		/// <summary>
		/// Explicit implementation, so Code can be reached only through IActivity.
		/// </summary>
		string IActivity.Code
		{
			get { return _code; }
		}

		/// <summary>
		/// The description is exposed under the interface name Designation.
		/// </summary>
		string IActivity.Designation
		{
			get { return _description; }
		}

		#endregion
	}
	/// <summary>
	/// Container of counter values on current account.
	/// </summary>
	public class DealCounters : IDealCounters
	{
		#region Private fields

		/// <summary>
		/// An empty counters value.
		/// </summary>
		public static readonly DealCounters Empty = new DealCounters();

		#endregion

		#region Public properties

		/// <summary>
		/// Gets the number of deals with available DIE.
		/// </summary>
		public int NbDealsWithAvailableDIE
		{
			// These setters are public, so the shared Empty instance can be changed by any caller.
			get;
			set;
		}

		/// <summary>
		/// Gets the number of deleted deals.
		/// </summary>
		public int NbDeletedDeals
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the number of integrated deals.
		/// </summary>
		public int NbIntegratedDeals
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the number of new deals.
		/// </summary>
		public int NbNewDeals
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the number of selected deals.
		/// </summary>
		public int NbSelectedDeals
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the number of updated deals.
		/// </summary>
		public int NbUpdatedDeals
		{
			get;
			set;
		}
		#endregion
	}
}
