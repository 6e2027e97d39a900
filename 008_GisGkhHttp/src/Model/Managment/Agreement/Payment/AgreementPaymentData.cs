/*
 * Maps one payment-agreement record read from JSON; it is the element type of
 * AgreementPaymentSearchResult.Items. Three enums go through StringEnumConverter, so they travel
 * as member names rather than numbers. Most flags are non-nullable bools that default to false
 * when absent, and LastUpdate is the only nullable number. Management protocols come as
 * FileDetails arrays, while owners' association, self-owner protocols and voting guids stay
 * untyped object arrays.
 */
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Managment.Agreement.Payment
{
    public class AgreementPaymentData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    
        /// <summary>
        /// Nullable, so both a null and an absent lastUpdate read as null instead of 0.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long? LastUpdate { get; set; }
    
        [JsonProperty("agreementRootGuid")]
        public string AgreementRootGuid { get; set; }
    
        /// <summary>
        /// StringEnumConverter matches the text against ManagementPaymentAgreementType member
        /// names; text that matches no member throws during deserialization.
        /// </summary>
        [JsonProperty("agreementType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementPaymentAgreementType AgreementType { get; set; }
    
        [JsonProperty("agreementDate")]
        public string AgreementDate { get; set; }
    
        [JsonProperty("organizationRootGuid")]
        public string OrganizationRootGuid { get; set; }
    
        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }
    
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementStatus Status { get; set; }
    
        [JsonProperty("type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementPaymentType Type { get; set; }
    
        [JsonProperty("actual")]
        public bool Actual { get; set; }
    
        [JsonProperty("fromExternalSystem")]
        public bool FromExternalSystem { get; set; }
    
        [JsonProperty("period")]
        public Period Period { get; set; }
    
        [JsonProperty("managementWorkPaymentInfo")]
        public ManagementWorkPaymentInfo[] ManagementWorkPaymentInfo { get; set; }
    
        /// <summary>
        /// Kept as a string, so the amount stays as text and is not converted to a number here.
        /// </summary>
        [JsonProperty("managementPayment")]
        public string ManagementPayment { get; set; }
    
        [JsonProperty("managementProtocols")]
        public FileDetails[] ManagementProtocols { get; set; }
    
        [JsonProperty("paymentInfoOfOwnersAssociationMembers")]
        public bool PaymentInfoOfOwnersAssociationMembers { get; set; }
    
        /// <summary>
        /// Untyped: depending on the input, elements come back as primitives or as JSON tokens and
        /// must be inspected before use.
        /// </summary>
        [JsonProperty("ownersAssociationMembersProtocols")]
        public object[] OwnersAssociationMembersProtocols { get; set; }
    
        [JsonProperty("paymentInfoOfSelfOwners")]
        public bool PaymentInfoOfSelfOwners { get; set; }
    
        [JsonProperty("selfOwnersProtocols")]
        public object[] SelfOwnersProtocols { get; set; }
    
        [JsonProperty("cancellationReasonComment")]
        public string CancellationReasonComment { get; set; }
    
        [JsonProperty("cancellationDate")]
        public string CancellationDate { get; set; }
    
        [JsonProperty("addressNotSpecified")]
        public bool AddressNotSpecified { get; set; }
    
        [JsonProperty("protocolFromVoting")]
        public bool ProtocolFromVoting { get; set; }
    
        [JsonProperty("ownerVotingGuidList")]
        public object[] OwnerVotingGuidList { get; set; }
    
        [JsonProperty("paymentForAllHouses")]
        public bool PaymentForAllHouses { get; set; }
    
        /// <summary>
        /// Nested organization record; it stays null when the key is missing.
        /// </summary>
        [JsonProperty("organization")]
        public Organization Organization { get; set; }
    }
}
