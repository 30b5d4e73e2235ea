/*
 * Stands in for WebServiceProxy by overriding each of its virtual calls with fixed, local results,
 * so no override here reaches the SOAP service. It is built through the parameterless base
 * constructor, which leaves the base service unset, and no override touches that field.
 * Collections and the full deal come from Serializer.Deserialize, search counters come from a
 * result obtained through Resolver, and the calls that change state simply report success.
 */
using System;
using System.Collections.Generic;
using Lorsatro.SELDATRA.Api.Detection.Domain;
using Lorsatro.SELDATRA.Commons.Detection;
using Lorsatro.SELDATRA.Service.Dal.Datas;

namespace Lorsatro.SELDATRA.Service.Dal.Proxies
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class StubServiceProxy : WebServiceProxy
    {
        private const string BaseUrl = "http://preprod-server.example:8185/";
        private const string NewAlertPartialUrl = "Pages/ListeAffaires.aspx?mode=new";

        /// <summary>
        /// The url argument is ignored, so this behaves exactly like the parameterless constructor.
        /// </summary>
        public StubServiceProxy(string url)
        {
        }

        public StubServiceProxy()
        {
        }

        /// <summary>
        /// Returns a fresh random token on each call and accepts any credentials; the other stub
        /// methods ignore the token.
        /// </summary>
        public override Guid Connect(string domain, string login, string password)
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// Always returns the same three ids, 11, 23 and 45, whatever the token.
        /// </summary>
        public override List<int> GetIntegratedDealModifiedId(Guid token)
        {
            var resultList = new List<int>();
            resultList.Add(11);
            resultList.Add(23);
            resultList.Add(45);

            return resultList;
        }
        
        /// <summary>
        /// Each link getter in the stub returns the same fixed link, whatever the token or id.
        /// </summary>
        public override string GetLinkAffairDetailPage(Guid token, int id)
        {
            return "https://btp.zalvatro.com/";
        }
        
        public override string GetLinkDIE(Guid token, int id)
        {
            return "https://btp.zalvatro.com/";
        }
        
        public override string GetLinkHelpPage(Guid token)
        {
            return "https://btp.zalvatro.com/";
        }

        public override string GetLinkHomePage(Guid token)
        {
            return "https://btp.zalvatro.com/";
        }

        public override string GetLinkSubscribe(Guid token)
        {
            return "https://btp.zalvatro.com/";
        }

        public override IDealSummaryCollection ListDealsToLoad(Guid token)
        {
            return Serializer.Deserialize<DealSummaryCollection>();
        }

        public override IZalvatroMessageCollection ListZalvatroMessages(Guid token)
        {
            return Serializer.Deserialize<ZalvatroMessageCollection>();
        }

        public override IDeal LoadDeal(Guid token, int id)
        {
            return Serializer.Deserialize<Deal>();
        }

        public override bool MarkDealSetIntegrationStatus(Guid token, int id, bool value)
        {
            return true;
        }

        public override bool RemoveAlertOnModifiedDeal(Guid token, int dealId)
        {
            return true;
        }

        /// <summary>
        /// Reports 15 new deals. The link is BaseUrl followed directly by NewAlertPartialUrl with
        /// no separator added, which relies on BaseUrl ending in a slash.
        /// </summary>
        public override ISearchResult SearchNewDeals(Guid token)
        {
            var searchResult = Resolver.Resolve<ISearchResult>();
            searchResult.Count = 15;
            searchResult.Url = string.Format("{0}{1}", BaseUrl, NewAlertPartialUrl);

            return searchResult;
        }

        /// <summary>
        /// Reports 3 updated deals but builds the same new-alert link as SearchNewDeals.
        /// </summary>
        public override ISearchResult SearchUpdatedDeals(Guid token)
        {
            var searchResult = Resolver.Resolve<ISearchResult>();
            searchResult.Count = 3;
            searchResult.Url = string.Format("{0}{1}", BaseUrl, NewAlertPartialUrl);

            return searchResult;
        }

        /// <summary>
        /// Does nothing, so a connection test through the stub never throws.
        /// </summary>
        public override void TestConnection(string domain, string login, string password)
        {
        }
    }
}
