/*
 * Serializable COM-visible result of a deal search. SearchNewDeals and SearchUpdatedDeals fill
 * Count with a deal count and Url with the website home page.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
	[Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4f136357-6d71-4e28-b262-3ac9193a47b8")]
	public class SearchResult : ISearchResult
	{
		#region Constructors/destructor

		internal SearchResult()
		{ 
		}

		#endregion
		#region Public properties

		public int Count
		{ 
			get;
			set;
		}

		public string Url
		{ 
			get;
			set;
		}

		#endregion
	}
}
