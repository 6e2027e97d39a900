/*
 * Receives a page of account search results: counts and flags for the whole search, plus an items
 * array deserialized as AccountInfo. AccountInfo is a lighter record than AccountData: it names
 * the organization through an OrganizationRef and adds a change date, a last-event guid and a
 * plural RSO agreement field. It also types the version number, read-only flag and the social-rent
 * and TKO agreements as object. Every property uses NullValueHandling.Ignore, so null members are
 * left out whenever these objects are serialized.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    /// Summary:
    ///     Результат поиска по лицевым счетам

    public class AccountSearchResult
    {
        /// <summary>
        /// Count of matching accounts. AccountSearchRequest sends calcCount as false, and because
        /// this property is nullable, an absent count reads as null rather than 0.
        /// </summary>
        [JsonProperty("total", NullValueHandling = NullValueHandling.Ignore)]
        public int? Total { get; set; }

        [JsonProperty("closeMultipleAccountsEnabled", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CloseMultipleAccountsEnabled { get; set; }

        [JsonProperty("hasAccountWithoutManagementAgreementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasAccountWithoutManagementAgreementInfo { get; set; }

        /// <summary>
        /// The JSON key "items" maps to Accounts; a response without that key leaves Accounts null
        /// rather than an empty array.
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore)]
        public AccountInfo[] Accounts { get; set; }
    }

    /// Summary:
    ///     Графа «Лицевой счет» – это уникальный идентификатор учета обязательств Платежщика
    ///     пометка: Не обязательное
    public class AccountInfo
    {

        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootGuid { get; set; }

        /// <summary>
        /// Typed object here, while AccountData uses string, so a numeric value in the JSON stays a
        /// boxed number instead of becoming text.
        /// </summary>
        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// Typed object, so true or false arrive as a boxed bool and null stays null; compare the
        /// bool? ReadOnly in AccountData.
        /// </summary>
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountNumber { get; set; }

        [JsonProperty("accountSharePremises", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.AccountSharePremis[] AccountSharePremises { get; set; }

        [JsonProperty("payer", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.Payer Payer { get; set; }

        [JsonProperty("changeDate", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangeDate { get; set; }

        [JsonProperty("accountStatus", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountStatus { get; set; }

        /// <summary>
        /// The organization arrives as a nested reference object, whereas AccountData carries only
        /// OrganizationGuid.
        /// </summary>
        [JsonProperty("organizationRef", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.OrganizationRef OrganizationRef { get; set; }

        [JsonProperty("agreementManagementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.BaseInfo AgreementManagementInfo { get; set; }

        [JsonProperty("agreementRsoInfo", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.BaseInfo AgreementRsoInfo { get; set; }

        [JsonProperty("capitalRepairDocumentInfo", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.BaseInfo CapitalRepairDocumentInfo { get; set; }

        /// <summary>
        /// Unlike AgreementRsoInfo above, this entry and the TKO entry stay untyped objects, so
        /// their contents must be inspected as a JToken or a primitive.
        /// </summary>
        [JsonProperty("socialRentAgreementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public object SocialRentAgreementInfo { get; set; }

        [JsonProperty("agreementTKOInfo", NullValueHandling = NullValueHandling.Ignore)]
        public object AgreementTKOInfo { get; set; }

        [JsonProperty("houseAnnuled", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HouseAnnuled { get; set; }

        /// <summary>
        /// Guid of the last event, kept next to the full LastEvent object; the two are filled from
        /// separate keys and are not cross-checked here.
        /// </summary>
        [JsonProperty("lastEventGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string LastEventGuid { get; set; }

        [JsonProperty("lastEvent", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.LastEvent LastEvent { get; set; }

        [JsonProperty("closeDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CloseDate { get; set; }

        [JsonProperty("closeReason", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.CloseReason CloseReason { get; set; }

        [JsonProperty("comment", NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }

        /// <summary>
        /// Plural counterpart of agreementRsoInfo, kept as an untyped object; the two keys are read
        /// independently and either can be present.
        /// </summary>
        [JsonProperty("agreementRsoInfos", NullValueHandling = NullValueHandling.Ignore)]
        public object AgreementRsoInfos { get; set; }
    }

}
