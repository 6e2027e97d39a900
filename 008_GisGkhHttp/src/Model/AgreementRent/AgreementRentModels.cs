/*
 * Maps rental agreements and their side requests to JSON. It covers the agreement with its
 * address, lessee, confirming documents and payment records, and the bodies for archiving,
 * terminating, archiving a payment and searching, plus the search result. Properties marked
 * NullValueHandling.Ignore are dropped from the JSON when null; the others are written as null.
 * Enums travel as member names through StringEnumConverter and dates through DateConverter.
 * AgreementStatus and Source feed the two checks IsEditable and IsLocked, and DatePeriod compares
 * by value so payment periods can be matched.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.AgreementRent.Enums;
using GisGkhHttp.Model.AgreementRent.AdditionalClasses.Enums;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using FenveVik;

namespace GisGkhHttp.Model.AgreementRent
{
    public class AgreementRent
    {
        /// <summary>
        /// Ignored when null, so an agreement without a guid is serialized with no guid field at
        /// all.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("number")] public string Number { get; set; }
        /// <summary>
        /// Non-nullable, so a response without agreementStatus leaves enum value 0, and that value
        /// then decides IsEditable.
        /// </summary>
        [JsonProperty("agreementStatus")] [JsonConverter(typeof(StringEnumConverter))] public RentAgreementStatus AgreementStatus { get; set; }
        /// <summary>
        /// Kept as plain text here, while the management agreement models use the AgreementType
        /// enum under the same JSON name.
        /// </summary>
        [JsonProperty("agreementType")] public string AgreementType { get; set; }
        [JsonProperty("signDate")] [JsonConverter(typeof(DateConverter))] public DateTime? SignDate { get; set; }
        [JsonProperty("effectiveDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EffectiveDate { get; set; }
        [JsonProperty("endDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EndDate { get; set; }
        [JsonProperty("agreementTerm", NullValueHandling = NullValueHandling.Ignore)] public string AgreementTerm { get; set; }
        [JsonProperty("comment", NullValueHandling = NullValueHandling.Ignore)] public string Comment { get; set; }
        [JsonProperty("freeBasis", NullValueHandling = NullValueHandling.Ignore)] public bool? FreeBasis { get; set; }
        /// <summary>
        /// RentAmount is a nullable double, so an absent amount is not sent; FreeBasis above is
        /// likewise sent only when set.
        /// </summary>
        [JsonProperty("rentAmount", NullValueHandling = NullValueHandling.Ignore)] public double? RentAmount { get; set; }
        [JsonProperty("rentSpendingDirection", NullValueHandling = NullValueHandling.Ignore)] public string RentSpendingDirection { get; set; }
        /// <summary>
        /// The payment period has a type alongside From and To days and free text; all four are
        /// optional and dropped when null.
        /// </summary>
        [JsonProperty("paymentPeriodType", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public PaymentPeriodType? PaymentPeriodType { get; set; }
        [JsonProperty("paymentPeriodFrom", NullValueHandling = NullValueHandling.Ignore)] public DayMonth PaymentPeriodFrom { get; set; }
        [JsonProperty("paymentPeriodTo", NullValueHandling = NullValueHandling.Ignore)] public DayMonth PaymentPeriodTo { get; set; }
        [JsonProperty("paymentPeriodOther", NullValueHandling = NullValueHandling.Ignore)] public string PaymentPeriodOther { get; set; }
        /// <summary>
        /// Lessee and owner share the OwnerType enum. The lessee has organization guids and a
        /// citizen block, while the owner has only organization guids.
        /// </summary>
        [JsonProperty("lesseeType", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public OwnerType? LesseeType { get; set; }
        [JsonProperty("lesseeOrgGuid", NullValueHandling = NullValueHandling.Ignore)] public string LesseeOrgGuid { get; set; }
        [JsonProperty("lesseeOrgRootGuid", NullValueHandling = NullValueHandling.Ignore)] public string LesseeOrgRootGuid { get; set; }
        [JsonProperty("lesseeCitizen", NullValueHandling = NullValueHandling.Ignore)] public LesseeCitizen LesseeCitizen { get; set; }
        [JsonProperty("ownerType", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public OwnerType? OwnerType { get; set; }
        [JsonProperty("ownerOrgGuid", NullValueHandling = NullValueHandling.Ignore)] public string OwnerOrgGuid { get; set; }
        [JsonProperty("ownerOrgRootGuid", NullValueHandling = NullValueHandling.Ignore)] public string OwnerOrgRootGuid { get; set; }
        /// <summary>
        /// A plain bool with no null handling, so it is always written, as false when never set.
        /// </summary>
        [JsonProperty("isOwnerCurrentOrganization")] public bool IsOwnerCurrentOrganization { get; set; }
        /// <summary>
        /// Address and the two lists below have no null handling and are written as null when
        /// unset.
        /// </summary>
        [JsonProperty("address")] public AgreementRentAddress Address { get; set; }
        [JsonProperty("confirmationDocumentList")] public ConfirmationDocument[] ConfirmationDocumentList { get; set; }
        [JsonProperty("attachmentList")] public FileDetails[] AttachmentList { get; set; }
        [JsonProperty("creatorRootGuid", NullValueHandling = NullValueHandling.Ignore)] public string CreatorRootGuid { get; set; }
        /// <summary>
        /// Read by IsLocked: null, empty or "WEB" gives true, and any other source gives false.
        /// </summary>
        [JsonProperty("source", NullValueHandling = NullValueHandling.Ignore)] public string Source { get; set; }
        [JsonProperty("versionInfoDTO", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.Managment.Agreement.AgreementData.VersionInfoDTO VersionInfoDTO { get; set; }
        [JsonProperty("rentAgreementPaymentDTOList", NullValueHandling = NullValueHandling.Ignore)] public RentAgreementPaymentDTO[] RentAgreementPaymentDTOList { get; set; }
        /// <summary>Only a contract that is still in force (project, not yet running, running) can be changed.</summary>
        public bool IsEditable() => AgreementStatus == RentAgreementStatus.DRAFT || AgreementStatus == RentAgreementStatus.NOT_RUNNING || AgreementStatus == RentAgreementStatus.RUNNING;
        /// <summary>True when the contract is kept by the portal's own interface (no outside source), so this client may change it.</summary>
        public bool IsLocked() => string.IsNullOrEmpty(Source) || Source == "WEB";
    }

    /// <summary>
    /// RegionRef and HouseRef are always written, null or not; the middle levels, OKTMO and the
    /// formatted text are dropped when null.
    /// </summary>
    public class AgreementRentAddress
    {
        [JsonProperty("regionRef")] public Ref RegionRef { get; set; }
        [JsonProperty("areaRef", NullValueHandling = NullValueHandling.Ignore)] public Ref AreaRef { get; set; }
        [JsonProperty("cityRef", NullValueHandling = NullValueHandling.Ignore)] public Ref CityRef { get; set; }
        [JsonProperty("streetRef", NullValueHandling = NullValueHandling.Ignore)] public Ref StreetRef { get; set; }
        [JsonProperty("houseRef")] public Ref HouseRef { get; set; }
        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)] public Ref Oktmo { get; set; }
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)] public string FormattedAddress { get; set; }
    }

    /// <summary>
    /// No property here ignores nulls, so every personal field is sent, as null when unknown. The
    /// identity document type is a nested object with no converter attribute.
    /// </summary>
    public class LesseeCitizen
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("middleName")] public string MiddleName { get; set; }
        [JsonProperty("lastName")] public string LastName { get; set; }
        [JsonProperty("male")] public bool? Male { get; set; }
        [JsonProperty("snils")] public string Snils { get; set; }
        [JsonProperty("birthDate")] [JsonConverter(typeof(DateConverter))] public DateTime? BirthDate { get; set; }
        [JsonProperty("birthPlace")] public string BirthPlace { get; set; }
        [JsonProperty("personConfirmDocType")] public IdentificationDocumentType PersonConfirmDocType { get; set; }
        [JsonProperty("personConfirmDocIssueDate")] [JsonConverter(typeof(DateConverter))] public DateTime? PersonConfirmDocIssueDate { get; set; }
        [JsonProperty("personConfirmDocNumber")] public string PersonConfirmDocNumber { get; set; }
        [JsonProperty("personConfirmDocSeries")] public string PersonConfirmDocSeries { get; set; }
    }

    /// <summary>
    /// A confirming document links a number and date to an optional voting protocol guid and its
    /// authority attachments.
    /// </summary>
    public class ConfirmationDocument
    {
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("date")] [JsonConverter(typeof(DateConverter))] public DateTime? Date { get; set; }
        [JsonProperty("votingProtocolGuid")] public string VotingProtocolGuid { get; set; }
        [JsonProperty("authorityConfirmationDocumentList")] public FileDetails[] AuthorityConfirmationDocumentList { get; set; }
    }

    /// <summary>
    /// The archive reason carries only a name, while the termination reason below also carries a
    /// code and a guid.
    /// </summary>
    public class AchiveReasonData
    {
        [JsonProperty("name")] public string Name { get; set; }
    }

    public class TerminationReasonData
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    /// <summary>
    /// Archive request body: the document guid plus a reason given by name only.
    /// </summary>
    public class AgreementRentAchive
    {
        [JsonProperty("documentGuid")] public string DocumentGuid { get; set; }
        [JsonProperty("terminationReason")] public AchiveReasonData TerminationReason { get; set; }
    }

    /// <summary>
    /// Termination request body: the document guid, the date, and a reason identified by code, guid
    /// and name.
    /// </summary>
    public class AgreementRentTerminate
    {
        [JsonProperty("documentGuid")] public string DocumentGuid { get; set; }
        [JsonProperty("terminationDate")] [JsonConverter(typeof(DateConverter))] public DateTime? TerminationDate { get; set; }
        [JsonProperty("terminationReason")] public TerminationReasonData TerminationReason { get; set; }
    }

    public class DatePeriod
    {
        [JsonProperty("from")] [JsonConverter(typeof(DateConverter))] public DateTime? From { get; set; }
        [JsonProperty("to")] [JsonConverter(typeof(DateConverter))] public DateTime? To { get; set; }
        /// <summary>
        /// Value equality: two periods match when both bounds are equal, and two null bounds count
        /// as equal. Separate objects for one period can therefore be matched, for example by
        /// ExceptAll or DistinctBy.
        /// </summary>
        public override bool Equals(object obj) => obj is DatePeriod other && From == other.From && To == other.To;
        /// <summary>
        /// Agrees with Equals because it uses the same two bounds; a null bound adds 0. From and To
        /// are settable, so a period must not change while it sits in a hash set or dictionary.
        /// </summary>
        public override int GetHashCode() => From.GetHashCode() ^ To.GetHashCode();
    }

    /// <summary>
    /// One payment record of a rent agreement; bill, paid and debt are separate nullable amounts,
    /// and no relation between them is computed here.
    /// </summary>
    public class RentAgreementPaymentDTO
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("rentAgrGuid")] public string RentAgrGuid { get; set; }
        [JsonProperty("rentAgreementPaymentStatus")] [JsonConverter(typeof(StringEnumConverter))] public RentAgreementPaymentStatus RentAgreementPaymentStatus { get; set; }
        [JsonProperty("datePeriod")] public DatePeriod DatePeriod { get; set; }
        [JsonProperty("bill")] public double? Bill { get; set; }
        [JsonProperty("paid")] public double? Paid { get; set; }
        [JsonProperty("debt")] public double? Debt { get; set; }
        /// <summary>
        /// Nullable and dropped when null, unlike the management agreement's lastUpdate, which is
        /// always present.
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)] public long? LastUpdate { get; set; }
        [JsonProperty("versionInfoDTO", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.Managment.Agreement.AgreementData.VersionInfoDTO VersionInfoDTO { get; set; }
    }

    /// <summary>
    /// Archive request for one payment: its guid and a free-text reason.
    /// </summary>
    public class AgreementRentPaymentAchive
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("reason")] public string Reason { get; set; }
    }

    public class AgreementRentSearchRequest
    {
        /// <summary>
        /// OwnerType is plain text in the search body, unlike the enum on AgreementRent.
        /// </summary>
        [JsonProperty("ownerRootGuid")] public string OwnerRootGuid { get; set; }
        [JsonProperty("ownerType")] public string OwnerType { get; set; }
        [JsonProperty("fiasHouseCodes", NullValueHandling = NullValueHandling.Ignore)] public string[] FiasHouseCodes { get; set; }
        /// <summary>
        /// With fias null or empty, FiasHouseCodes stays null and, since it is ignored when null,
        /// fiasHouseCodes is left out of the JSON. A code such as "x" becomes the one-element array
        /// ["x"].
        /// </summary>
        public AgreementRentSearchRequest(string ownerRootGuid, string ownerType, string fias = null, Filter filter = null)
        {
            OwnerRootGuid = ownerRootGuid;
            OwnerType = ownerType;
            // A search filter carries no field the rent search takes, so it only splits the searches.
            FiasHouseCodes = string.IsNullOrEmpty(fias) ? null : new[] { fias };
        }
    }

    /// <summary>
    /// The portal's elementList is read into AgreementRents; an absent list leaves the property
    /// null.
    /// </summary>
    public class AgreementRentSearchResult
    {
        [JsonProperty("elementList")] public AgreementRent[] AgreementRents { get; set; }
    }
}
