/*
 * Typed SOAP client of the detection service built on SoapHttpClientProtocol. Every public method
 * follows one path: its SoapDocumentMethod attribute gives the SOAP action (Action plus the method
 * name) and the wrapped, literal request and response in Ns, and its body hands its own name and
 * arguments to Call, which runs Invoke and casts the first returned object. The serializer pairs
 * the argument array with the method's parameters by position, so the order passed to Call must
 * match the signature exactly. Most calls take a token first; Ping, the two activation calls, the
 * two full-account credential calls, Connect and IsLicenceValid do not.
 */
namespace Lorsatro.SELDATRA.Detection.Web {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Client of the detection web service v3 (the web reference of the service
    /// "DetectionServiceV3.svc", SOAP 1.1, document/literal). The URL comes from the machine
    /// configuration (Detection/@serviceUrl). The extra boolean arguments are the "Specified"
    /// flags of the optional value-type parameters.
    /// </summary>
    [WebServiceBinding(Name = "BasicHttpBinding_IDetectionServiceV3", Namespace = Ns)]
    [DesignerCategory("code")]
    public class DetectionServiceV3 : SoapHttpClientProtocol {

        /// <summary>
        /// Shared with the XmlType of every data contract, so a change here changes both the
        /// requests and the elements expected in replies.
        /// </summary>
        internal const string Ns = "http://www.lorsatro.eu/zalvatro/detection/2012";
        /// <summary>
        /// The SOAP action of each method is this prefix followed by the method name, e.g. the
        /// action of Ping ends in /IDetectionServiceV3/Ping.
        /// </summary>
        private const string Action = Ns + "/IDetectionServiceV3/";

        /// <summary>
        /// Sets only Url; timeout, credentials and proxy keep the SoapHttpClientProtocol defaults
        /// until set on the instance.
        /// </summary>
        public DetectionServiceV3(string url) {
            this.Url = url;
        }

        /// <summary>
        /// Invoke finds the method by this name on the class and reads its SoapDocumentMethod
        /// attribute, so method must equal the calling method's own name. Invoke returns the return
        /// value at index 0 followed by any out values, and index 0 is cast to T. A SOAP fault
        /// comes back from Invoke as a SoapException, not as a ResponseBase error code.
        /// </summary>
        private T Call<T>(string method, params object[] args) {
            return (T)this.Invoke(method, args)[0];
        }

        [SoapDocumentMethod(Action + "Ping", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse Ping() {
            return Call<BooleanResponse>("Ping");
        }

        [SoapDocumentMethod(Action + "ActivateStarterAccount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountActivationResponse ActivateStarterAccount(string licenseKey, string accountKey, AccountData accountData) {
            return Call<AccountActivationResponse>("ActivateStarterAccount", licenseKey, accountKey, accountData);
        }

        [SoapDocumentMethod(Action + "ActivateTrialAccount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountActivationResponse ActivateTrialAccount(string licenseKey, string accountKey, AccountData accountData) {
            return Call<AccountActivationResponse>("ActivateTrialAccount", licenseKey, accountKey, accountData);
        }

        [SoapDocumentMethod(Action + "CheckFullAccountCredentials", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse CheckFullAccountCredentials(string licenseKey, string domain, string userId, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] password) {
            return Call<BooleanResponse>("CheckFullAccountCredentials", licenseKey, domain, userId, password);
        }

        [SoapDocumentMethod(Action + "Connect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ConnectionStatusResponse Connect(string domain, string login, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] password, string accountKey, string licenseKey) {
            return Call<ConnectionStatusResponse>("Connect", domain, login, password, accountKey, licenseKey);
        }

        [SoapDocumentMethod(Action + "DisableAccount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse DisableAccount(string token) {
            return Call<BooleanResponse>("DisableAccount", token);
        }

        [SoapDocumentMethod(Action + "DownloadDCEDocument", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("DownloadDCEDocumentResult", DataType = "base64Binary")]
        public byte[] DownloadDCEDocument(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified, DCEFileType docType, [System.Xml.Serialization.XmlIgnore] bool docTypeSpecified) {
            return Call<byte[]>("DownloadDCEDocument", token, dealId, dealIdSpecified, docType, docTypeSpecified);
        }

        [SoapDocumentMethod(Action + "DownloadDIE", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("DownloadDIEResult", DataType = "base64Binary")]
        public byte[] DownloadDIE(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<byte[]>("DownloadDIE", token, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "GetDeal", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealResponse GetDeal(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<DealResponse>("GetDeal", token, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "GetDealCounters", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealCountersResponse GetDealCounters(string token) {
            return Call<DealCountersResponse>("GetDealCounters", token);
        }

        [SoapDocumentMethod(Action + "GetDealSummary", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSummaryResponse GetDealSummary(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<DealSummaryResponse>("GetDealSummary", token, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "GetLinkDCE", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringResponse GetLinkDCE(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<StringResponse>("GetLinkDCE", token, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "GetLinkDIEDownload", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringResponse GetLinkDIEDownload(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<StringResponse>("GetLinkDIEDownload", token, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "GetLinkDealDetail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringResponse GetLinkDealDetail(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<StringResponse>("GetLinkDealDetail", token, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "GetLinkEditorPartnership", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringResponse GetLinkEditorPartnership(string token) {
            return Call<StringResponse>("GetLinkEditorPartnership", token);
        }

        [SoapDocumentMethod(Action + "GetLinkFullAccountActivation", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringResponse GetLinkFullAccountActivation(string token) {
            return Call<StringResponse>("GetLinkFullAccountActivation", token);
        }

        [SoapDocumentMethod(Action + "GetLinkHomePage", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringResponse GetLinkHomePage(string token) {
            return Call<StringResponse>("GetLinkHomePage", token);
        }

        [SoapDocumentMethod(Action + "GetLinkSupport", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringResponse GetLinkSupport(string token) {
            return Call<StringResponse>("GetLinkSupport", token);
        }

        [SoapDocumentMethod(Action + "InitDealProcess", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealProcessResponse InitDealProcess(string token, ActionType actionType, [System.Xml.Serialization.XmlIgnore] bool actionTypeSpecified, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<DealProcessResponse>("InitDealProcess", token, actionType, actionTypeSpecified, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "IsDIEAvailable", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse IsDIEAvailable(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified) {
            return Call<BooleanResponse>("IsDIEAvailable", token, dealId, dealIdSpecified);
        }

        [SoapDocumentMethod(Action + "IsLicenceValid", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse IsLicenceValid(string licenseKey) {
            return Call<BooleanResponse>("IsLicenceValid", licenseKey);
        }

        [SoapDocumentMethod(Action + "ListDealsWithAvailableDIE", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse ListDealsWithAvailableDIE(string token) {
            return Call<DealSearchResultResponse>("ListDealsWithAvailableDIE", token);
        }

        [SoapDocumentMethod(Action + "ListDeletedDeals", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse ListDeletedDeals(string token) {
            return Call<DealSearchResultResponse>("ListDeletedDeals", token);
        }

        [SoapDocumentMethod(Action + "ListIntegratedDeals", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse ListIntegratedDeals(string token) {
            return Call<DealSearchResultResponse>("ListIntegratedDeals", token);
        }

        [SoapDocumentMethod(Action + "ListNewDeals", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse ListNewDeals(string token) {
            return Call<DealSearchResultResponse>("ListNewDeals", token);
        }

        [SoapDocumentMethod(Action + "ListSelectedDeals", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse ListSelectedDeals(string token) {
            return Call<DealSearchResultResponse>("ListSelectedDeals", token);
        }

        [SoapDocumentMethod(Action + "ListTestDeals", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse ListTestDeals(string token) {
            return Call<DealSearchResultResponse>("ListTestDeals", token);
        }

        [SoapDocumentMethod(Action + "ListUpdatedDeals", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse ListUpdatedDeals(string token) {
            return Call<DealSearchResultResponse>("ListUpdatedDeals", token);
        }

        [SoapDocumentMethod(Action + "MarkDealAsDeleted", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse MarkDealAsDeleted(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified, bool value, [System.Xml.Serialization.XmlIgnore] bool valueSpecified) {
            return Call<BooleanResponse>("MarkDealAsDeleted", token, dealId, dealIdSpecified, value, valueSpecified);
        }

        [SoapDocumentMethod(Action + "MarkDealAsIntegrated", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse MarkDealAsIntegrated(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified, bool value, [System.Xml.Serialization.XmlIgnore] bool valueSpecified) {
            return Call<BooleanResponse>("MarkDealAsIntegrated", token, dealId, dealIdSpecified, value, valueSpecified);
        }

        [SoapDocumentMethod(Action + "MarkDealAsSelected", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse MarkDealAsSelected(string token, int dealId, [System.Xml.Serialization.XmlIgnore] bool dealIdSpecified, bool value, [System.Xml.Serialization.XmlIgnore] bool valueSpecified) {
            return Call<BooleanResponse>("MarkDealAsSelected", token, dealId, dealIdSpecified, value, valueSpecified);
        }

        [SoapDocumentMethod(Action + "MarkUpdatedDealsAsRead", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse MarkUpdatedDealsAsRead(string token, int[] dealIds, bool read, [System.Xml.Serialization.XmlIgnore] bool readSpecified) {
            return Call<BooleanResponse>("MarkUpdatedDealsAsRead", token, dealIds, read, readSpecified);
        }

        [SoapDocumentMethod(Action + "RetrieveUserAlert", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ZalvatroAlertResponse RetrieveUserAlert(string token, bool formatText, [System.Xml.Serialization.XmlIgnore] bool formatTextSpecified) {
            return Call<ZalvatroAlertResponse>("RetrieveUserAlert", token, formatText, formatTextSpecified);
        }

        [SoapDocumentMethod(Action + "RetrieveUserMessages", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ZalvatroMessagesResponse RetrieveUserMessages(string token) {
            return Call<ZalvatroMessagesResponse>("RetrieveUserMessages", token);
        }

        [SoapDocumentMethod(Action + "SearchDealsById", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DealSearchResultResponse SearchDealsById(string token, int id, [System.Xml.Serialization.XmlIgnore] bool idSpecified) {
            return Call<DealSearchResultResponse>("SearchDealsById", token, id, idSpecified);
        }

        [SoapDocumentMethod(Action + "SetFullAccountCredentialsDirect", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse SetFullAccountCredentialsDirect(string licenseKey, string domain, string userId, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] password) {
            return Call<BooleanResponse>("SetFullAccountCredentialsDirect", licenseKey, domain, userId, password);
        }

        [SoapDocumentMethod(Action + "ValidateDealProcess", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BooleanResponse ValidateDealProcess(string token, string processId, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] password) {
            return Call<BooleanResponse>("ValidateDealProcess", token, processId, password);
        }
    }
}
