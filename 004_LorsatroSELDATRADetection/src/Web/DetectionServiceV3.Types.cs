/*
 * XML data contracts that DetectionServiceV3 sends and receives, each bound to
 * DetectionServiceV3.Ns so that XmlSerializer matches the service's element namespace. Every reply
 * type derives from ResponseBase, which adds an integer error code and a message beside a typed
 * Data property whose shape differs per response class. Deals come in two forms: Deal, the full
 * record with nested Company, Lot, Tender, Notice and DIE objects and arrays of territories,
 * documents and activities, and DealSummary, the flattened row listed in a DealSearchResult.
 * Account data nests as ConnectionStatus, then AccountState, then AccountData and
 * TrialAccountState.
 */
namespace Lorsatro.SELDATRA.Detection.Web {
    using System;
    using System.Xml.Serialization;

    // Data contracts of DetectionServiceV3 (see DetectionServiceV3.cs), with the fields that
    // InternalEntityConverter and ExternalEntityConverter map. Enums are in DealServices.*.cs.

    /// <summary>Error codes of ResponseBase.ErrorCode (OK = 0).</summary>
    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public enum ErrorCode {
        /// <summary>
        /// Values are implicit and follow declaration order from OK = 0, so TokenNotFound is 1 and
        /// TokenExpired is 2. ResponseBase carries the code as a plain int, so this order alone
        /// decides which name a number maps to; inserting or reordering a member shifts every later
        /// value.
        /// </summary>
        OK, TokenNotFound, TokenExpired, CustomerBadLogin, CustomerBadPassword, CustomerNotFound,
        CustomerNotVerified, CustomerUpgradeRequired, DCEDocumentDoesNotExist, DCEDocumentNotYetPublished,
        NogociationSaveRequired, NogociationSamePassword, FunctionCallNotAllowed, InProgress, InvalidTopic,
        LicenseAlreadyDesactivated, LicenseExpired, LicenseNotEnhanced, LicenseNotValid,
        MarketDocumentDoesNotExist, MarketDocumentNotYetPublished, ServiceNotAvailable, Unknown,
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public abstract class ResponseBase {
        /// <summary>
        /// Declared as int rather than the ErrorCode enum, so any number in the reply parses,
        /// including one this enum lacks; cast it to ErrorCode to compare, e.g. 5 reads as
        /// CustomerNotFound.
        /// </summary>
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Each response subclass adds exactly one Data property; the element name is the same in all
    /// of them, so only the declared return type of the service method tells the serializer which
    /// payload to build.
    /// </summary>
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class BooleanResponse : ResponseBase { public bool Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class StringResponse : ResponseBase { public string Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class AccountActivationResponse : ResponseBase { public AccountActivation Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class ConnectionStatusResponse : ResponseBase { public ConnectionStatus Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class DealResponse : ResponseBase { public Deal Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class DealCountersResponse : ResponseBase { public DealCounters Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class DealSummaryResponse : ResponseBase { public DealSummary Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class DealProcessResponse : ResponseBase { public DealProcess Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class DealSearchResultResponse : ResponseBase { public DealSearchResult Data { get; set; } }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class ZalvatroAlertResponse : ResponseBase { public ZalvatroAlert Data { get; set; } }
    /// <summary>
    /// The only response whose Data is an array; when the element is absent from the reply,
    /// XmlSerializer leaves Data null rather than empty.
    /// </summary>
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class ZalvatroMessagesResponse : ResponseBase { public ZalvatroMessage[] Data { get; set; } }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class AccountData {
        public string ActivityCode { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string PostCode { get; set; }
        public string RegistrationNumber { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class AccountActivation {
        public AccountStatus AccountStatus { get; set; }
        public AccountType AccountType { get; set; }
        public string ZalvatroDomain { get; set; }
        public string ZalvatroUserId { get; set; }
        public string ZalvatroPassword { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class TrialAccountState {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int ImportedDeals { get; set; }
        public int ImportedDealsLimit { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class AccountState {
        public string Key { get; set; }
        public AccountStatus Status { get; set; }
        public AccountType Type { get; set; }
        public AccountData Data { get; set; }
        public TrialAccountState Trial { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class Credentials {
        public bool IsInitialised { get; set; }
        public string Domain { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class ConnectionStatus {
        public string Token { get; set; }
        public AccountState AccountState { get; set; }
        public bool AllowTrialActivation { get; set; }
        public Credentials Credentials { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class DealCounters {
        public int NbDealsWithAvailableDIE { get; set; }
        public int NbNewDeals { get; set; }
        public int NbDeletedDeals { get; set; }
        public int NbUpdatedDeals { get; set; }
        public int NbIntegratedDeals { get; set; }
        public int NbSelectedDeals { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class Address {
        public string MailAddress { get; set; }
        public string Country { get; set; }
        public string Cedex { get; set; }
        public string PostalCode { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string Town { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class Company {
        public int Id { get; set; }
        public string Name { get; set; }
        public string RegistrationNumber { get; set; }
        public string ShortName { get; set; }
        public Address Address { get; set; }
        public string WebSite { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class CodeDesignation {
        public string Code { get; set; }
        public string Designation { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)] public class MarketType : CodeDesignation { }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class ProcedureType : CodeDesignation { }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class Activity : CodeDesignation { }
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class Territory : CodeDesignation { public TerritoryType Type { get; set; } }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class Lot {
        public string Reference { get; set; }
        public string Subject { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>
    /// Same three fields as Lot, under its own XML type name.
    /// </summary>
    [XmlType(Namespace = DetectionServiceV3.Ns)] public class Tender : Lot { }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class Notice {
        public string Origin { get; set; }
        public string OriginReference { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class DCEFile {
        /// <summary>
        /// DateTime is a value type: a missing element leaves DateTime.MinValue here, never null;
        /// the same holds for every DateTime field in these contracts.
        /// </summary>
        public DateTime PublishedOn { get; set; }
        public DCEFileType Type { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class DIE {
        public DIEStatus Status { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public DateTime PublishedOn { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class Deal {
        public int Id { get; set; }
        public string Reference { get; set; }
        public string Subject { get; set; }
        public string Caption { get; set; }
        public DateTime DeadLine { get; set; }
        public Company Contractor { get; set; }
        public Company Supervisor { get; set; }
        public MarketType MarketType { get; set; }
        public ProcedureType ProcedureType { get; set; }
        /// <summary>
        /// Holds a RestrictionType value rather than a flag, despite its name.
        /// </summary>
        public RestrictionType IsRestricted { get; set; }
        public bool IsPrivate { get; set; }
        public Lot Lot { get; set; }
        public Tender Tender { get; set; }
        public Notice Notice { get; set; }
        public DIE DIE { get; set; }
        public string OriginUrl { get; set; }
        public DateTime PublishedOn { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public DealStatus Status { get; set; }
        public Territory[] Territories { get; set; }
        public DCEFile[] DCEFiles { get; set; }
        public Activity[] Activities { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class DealProcess {
        public string ProcessId { get; set; }
        public bool IsProcessAllowed { get; set; }
        public bool IsValidationRequired { get; set; }
        public bool IsPasswordRequired { get; set; }
        public string FormattedText { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class DealSummary {
        public int Id { get; set; }
        public string Reference { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public string Caption { get; set; }
        public string ContractorName { get; set; }
        public DateTime DeadLine { get; set; }
        public string Departements { get; set; }
        public string ProcedureType { get; set; }
        /// <summary>
        /// A single DCEFileType value, where Deal lists its documents as a DCEFile array.
        /// </summary>
        public DCEFileType AvailableDCEDocuments { get; set; }
        public bool IsDCELinkAvailable { get; set; }
        public DIEStatus DIEStatus { get; set; }
        public DealStatus DealStatus { get; set; }
        public DealUpdatedData UpdatedData { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class DealSearchResult {
        public int FullCount { get; set; }
        public DealSummary[] DealSummaries { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class ZalvatroAlert {
        public string Content { get; set; }
        public int NbNewDeals { get; set; }
        public int NbUpdatedDeals { get; set; }
        public int NbAvailableDIE { get; set; }
    }

    [XmlType(Namespace = DetectionServiceV3.Ns)]
    public class ZalvatroMessage {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Url { get; set; }
    }
}
