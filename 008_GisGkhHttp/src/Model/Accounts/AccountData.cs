/*
 * Holds one personal account record as Newtonsoft.Json reads it from, and writes it to, the
 * service's JSON, each property bound to a camelCase key by JsonProperty. Most scalar fields are
 * nullable, so a key that is absent or null leaves null rather than a default value. Nested parts
 * such as the house, payer, share premises, agreement details, close reason and last event are
 * typed through the AdditionalClasses models. Fields typed object accept any JSON shape.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Accounts.AdditionalClasses;

namespace GisGkhHttp.Model.Accounts
{
    // Summary:
    //     Сведения о лицевом счете по дому заказчика
    public class AccountData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Dates stay as raw strings with no parsing to DateTime, so callers must check the format
        /// and convert them themselves.
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public bool? ReadOnly { get; set; }

        /// <summary>
        /// Typed object, so Json.NET stores whatever token arrives: a boolean, number or string as
        /// a primitive, and a JToken for objects and arrays. Callers must inspect the runtime type
        /// before using it.
        /// </summary>
        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }

        [JsonProperty("accountNumberGisHcs")]
        public string AccountNumberGisHcs { get; set; }

        [JsonProperty("accountServicesId")]
        public string AccountServicesId { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        /// <summary>
        /// A missing key leaves null, not an empty array, so iterating these shares needs a null
        /// check first.
        /// </summary>
        [JsonProperty("accountSharePremises")]
        public AdditionalClasses.AccountSharePremis[] AccountSharePremises { get; set; }

        [JsonProperty("payer")]
        public AdditionalClasses.Payer Payer { get; set; }

        [JsonProperty("totalSquare")]
        public double? TotalSquare { get; set; }

        [JsonProperty("residentialSquare")]
        public double? ResidentialSquare { get; set; }

        [JsonProperty("heatedSquare")]
        public double? HeatedSquare { get; set; }

        [JsonProperty("livingCount")]
        public int? LivingCount { get; set; }

        [JsonProperty("manualLivingCount")]
        public bool? ManualLivingCount { get; set; }

        [JsonProperty("closeDate")]
        public string CloseDate { get; set; }

        [JsonProperty("closeReason")]
        public AdditionalClasses.CloseReason CloseReason { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("accountStatus")]
        public string AccountStatus { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        /// <summary>
        /// Bound to "isLocked"; the separate "locked" key further down maps to Locked, and the two
        /// are filled independently.
        /// </summary>
        [JsonProperty("isLocked")]
        public bool? IsLocked { get; set; }

        [JsonProperty("obligations")]
        public object Obligations { get; set; }

        [JsonProperty("houseAnnuled")]
        public bool? HouseAnnuled { get; set; }

        [JsonProperty("addedManually")]
        public bool? AddedManually { get; set; }

        [JsonProperty("insuranceProductChoice")]
        public object InsuranceProductChoice { get; set; }

        [JsonProperty("insuranceProductChoicePossible")]
        public bool? InsuranceProductChoicePossible { get; set; }

        [JsonProperty("accountIndividualServiceLinks")]
        public AccountIndividualServiceLink[] AccountIndividualServiceLinks { get; set; }

        [JsonProperty("agreementManagementInfo")]
        public AdditionalClasses.BaseInfo AgreementManagementInfo { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore on this entry and on the social-rent and TKO entries drops them
        /// from serialized output when they are null. The management and capital-repair entries
        /// have no such setting, so they are written as explicit nulls.
        /// </summary>
        [JsonProperty("agreementRsoInfo", NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.BaseInfo AgreementRsoInfo { get; set; }

        [JsonProperty("capitalRepairDocumentInfo")]
        public AdditionalClasses.BaseInfo CapitalRepairDocumentInfo { get; set; }

        [JsonProperty("socialRentAgreementInfo",NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.BaseInfo SocialRentAgreementInfo { get; set; }

        [JsonProperty("agreementTKOInfo",NullValueHandling = NullValueHandling.Ignore)]
        public AdditionalClasses.BaseInfo AgreementTKOInfo { get; set; }
        /// <summary>
        /// StringEnumConverter reads and writes the enum member name as text rather than its
        /// integer. The property is not nullable, so a missing key leaves the enum's default
        /// member.
        /// </summary>
        [JsonProperty("accountType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public Enums.AccountType AccountType { get; set; }

        [JsonProperty("locked")]
        public bool? Locked { get; set; }

        [JsonProperty("lastEvent")]
        public AdditionalClasses.LastEvent LastEvent { get; set; }

        [JsonProperty("divided")]
        public bool? Divided { get; set; }

        /// <summary>
        /// Not nullable, so a missing key leaves false; unlike the bool? fields, it cannot record
        /// that the value was never sent.
        /// </summary>
        [JsonProperty("gzhiForm")]
        public bool GzhiForm { get; set; }

        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }
    }
}
