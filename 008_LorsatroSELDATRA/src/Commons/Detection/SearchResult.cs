/*
 * Serializable, COM-visible pair of a match count and a link, filled by the proxies'
 * SearchNewDeals and SearchUpdatedDeals.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Commons.Detection
{
    [Serializable]
    [Guid("4F136357-6D71-4E28-B262-3AC9193A47B8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SearchResult : ISearchResult
    {
        public int Count { get; set; }
        public string Url { get; set; }
    }
}
