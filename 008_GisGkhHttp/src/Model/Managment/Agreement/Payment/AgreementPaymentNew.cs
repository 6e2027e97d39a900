/*
 * Serializes a payment agreement with a subset of the fields of AgreementPaymentData. Guid,
 * LastUpdate, AgreementDate, OrganizationRootGuid and Actual carry NullValueHandling.Ignore, so
 * leaving them null drops those keys from the output. Other reference properties are written as
 * explicit nulls when unset, and the three enums are written as names through StringEnumConverter.
 */
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Managment.Agreement.Payment
{
    public class AgreementPaymentNew
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
    
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdate { get; set; }
    
        [JsonProperty("agreementRootGuid")]
        public string AgreementRootGuid { get; set; }
    
        /// <summary>
        /// A non-nullable enum is always written; if never assigned, the output holds the enum's
        /// default value.
        /// </summary>
        [JsonProperty("agreementType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementPaymentAgreementType AgreementType { get; set; }
    
        [JsonProperty("agreementDate", NullValueHandling = NullValueHandling.Ignore)]
        public string AgreementDate { get; set; }
    
        [JsonProperty("organizationRootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizationRootGuid { get; set; }
    
        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }
    
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementStatus Status { get; set; }
    
        [JsonProperty("type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementPaymentType Type { get; set; }
    
        /// <summary>
        /// bool? rather than bool so the key can be omitted; a plain bool would always write true
        /// or false.
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
    
        [JsonProperty("period")]
        public Period Period { get; set; }
    
        [JsonProperty("managementWorkPaymentInfo")]
        public ManagementWorkPaymentInfo[] ManagementWorkPaymentInfo { get; set; }
    
        [JsonProperty("managementPayment")]
        public string ManagementPayment { get; set; }
    
        [JsonProperty("managementProtocols")]
        public FileDetails[] ManagementProtocols { get; set; }
    
        /// <summary>
        /// A plain bool with no ignore setting is always written, as false unless it is set.
        /// </summary>
        [JsonProperty("paymentInfoOfOwnersAssociationMembers")]
        public bool PaymentInfoOfOwnersAssociationMembers { get; set; }
    
        [JsonProperty("ownersAssociationMembersProtocols")]
        public object[] OwnersAssociationMembersProtocols { get; set; }
    
        [JsonProperty("selfOwnersProtocols")]
        public object[] SelfOwnersProtocols { get; set; }
    }
}
