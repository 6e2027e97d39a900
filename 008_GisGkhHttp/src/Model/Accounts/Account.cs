/*
 * Holds one account record as a Newtonsoft.Json data contract, mapping each camelCase JSON key to
 * a property through JsonProperty. Every property uses NullValueHandling.Ignore. When an Account
 * is serialized, unset properties are left out of the output instead of being written as null.
 * When one is read, a JSON null leaves the property at its default. Fields typed as object take
 * whatever JSON shape arrives, which Newtonsoft fills with a primitive or a JToken.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Accounts.Enums;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    /// <summary>
    /// There is no constructor, default value or validation, so every property starts as null and
    /// is set only by the deserializer or by callers; code reading an Account must check each
    /// nested object and array for null before use.
    /// </summary>
    public class Account
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountNumber { get; set; }

        [JsonProperty("payer", NullValueHandling = NullValueHandling.Ignore)]
        public Payer Payer { get; set; }

        /// <summary>
        /// Value-type fields such as this one are nullable, so a key missing from the JSON stays
        /// null and can be told apart from false or zero; with Ignore, that null is also left out
        /// again when writing.
        /// </summary>
        [JsonProperty("manualLivingCount", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ManualLivingCount { get; set; }

        [JsonProperty("totalSquare", NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalSquare { get; set; }

        [JsonProperty("residentialSquare", NullValueHandling = NullValueHandling.Ignore)]
        public double? ResidentialSquare { get; set; }

        [JsonProperty("heatedSquare", NullValueHandling = NullValueHandling.Ignore)]
        public double? HeatedSquare { get; set; }

        [JsonProperty("livingCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? LivingCount { get; set; }

        [JsonProperty("accountType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AccountType? AccountType { get; set; }
        
        [JsonProperty("agreementManagementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public BaseInfo AgreementManagementInfo { get; set; }

        [JsonProperty("agreementRsoInfo", NullValueHandling = NullValueHandling.Ignore)]
        public BaseInfo AgreementRsoInfo { get; set; }

        [JsonProperty("capitalRepairDocumentInfo", NullValueHandling = NullValueHandling.Ignore)]
        public BaseInfo CapitalRepairDocumentInfo { get; set; }
        
        [JsonProperty("socialRentAgreementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public BaseInfo SocialRentAgreementInfo { get; set; }

        [JsonProperty("agreementTKOInfo", NullValueHandling = NullValueHandling.Ignore)]
        public BaseInfo AgreementTKOInfo { get; set; }

        [JsonProperty("shares", NullValueHandling = NullValueHandling.Ignore)]
        public Share[] Shares { get; set; }

        /// <summary>
        /// Uses the same Share type as Shares but reads the key accountSharePremises, so the
        /// property name and the JSON key differ; match against payloads by the key.
        /// </summary>
        [JsonProperty("accountSharePremises", NullValueHandling = NullValueHandling.Ignore)]
        public Share[] SharesPremises { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft fills it with whatever primitive or JToken the JSON
        /// carries; callers must check the runtime type before casting.
        /// </summary>
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        /// <summary>
        /// Held in a long rather than an int so that large epoch values fit; the date fields that
        /// follow stay as raw strings and are never parsed here.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("accountNumberGisHcs", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountNumberGisHcs { get; set; }

        [JsonProperty("accountServicesId", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountServicesId { get; set; }

        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
        public House House { get; set; }

        [JsonProperty("closeDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CloseDate { get; set; }

        [JsonProperty("closeReason", NullValueHandling = NullValueHandling.Ignore)]
        public object CloseReason { get; set; }

        [JsonProperty("comment", NullValueHandling = NullValueHandling.Ignore)]
        public object Comment { get; set; }

        [JsonProperty("accountStatus", NullValueHandling = NullValueHandling.Ignore)]
        public string AccountStatus { get; set; }

        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizationGuid { get; set; }

        /// <summary>
        /// IsLocked and Locked map to separate keys, isLocked and locked, and each is filled on its
        /// own from its key.
        /// </summary>
        [JsonProperty("isLocked", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsLocked { get; set; }

        [JsonProperty("obligations", NullValueHandling = NullValueHandling.Ignore)]
        public object Obligations { get; set; }

        [JsonProperty("houseAnnuled", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseAnnuled { get; set; }

        [JsonProperty("addedManually", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AddedManually { get; set; }

        [JsonProperty("insuranceProductChoice", NullValueHandling = NullValueHandling.Ignore)]
        public object InsuranceProductChoice { get; set; }

        [JsonProperty("insuranceProductChoicePossible", NullValueHandling = NullValueHandling.Ignore)]
        public bool? InsuranceProductChoicePossible { get; set; }

        /// <summary>
        /// Elements arrive untyped, as JObject for JSON objects, so reading them as
        /// AccountIndividualServiceLink needs an explicit conversion such as ToObject.
        /// </summary>
        [JsonProperty("accountIndividualServiceLinks", NullValueHandling = NullValueHandling.Ignore)]
        public object[] AccountIndividualServiceLinks { get; set; }

        [JsonProperty("lastEvent", NullValueHandling = NullValueHandling.Ignore)]
        public LastEvent LastEvent { get; set; }

        [JsonProperty("divided", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Divided { get; set; }

        [JsonProperty("gzhiForm", NullValueHandling = NullValueHandling.Ignore)]
        public bool? GzhiForm { get; set; }

        [JsonProperty("locked", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Locked { get; set; }
    }
}
