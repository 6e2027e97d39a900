/*
 * Models an agreement as a JSON object. The fields before Guid are always written, as null when
 * unset. The fields from Guid through ProtocolEmpty are left out of the output when null, so one
 * object can describe a new agreement without server-assigned values. Enum fields travel as member
 * names, and the two dates go through DateConverter.
 */
using System;
using System.Reflection;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Managment.Agreement
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class AgreementRegulationNew
    {
        /// <summary>
        /// Typed as object, so any JSON shape is accepted; Newtonsoft.Json keeps nested objects or
        /// arrays here as its token types rather than typed classes.
        /// </summary>
        [JsonProperty("agreementSideType")]
        public object AgreementSideType { get; set; }
        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }
        /// <summary>
        /// StringEnumConverter writes the member name instead of its number; unset, this
        /// non-nullable enum holds 0 and is still written.
        /// </summary>
        [JsonProperty("agreementStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementAgreementStatus AgreementStatus { get; set; }
        [JsonProperty("effectiveDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? EffectiveDate { get; set; }
        [JsonProperty("protocol")]
        public FileDetails[] Protocol { get; set; }
        [JsonProperty("meteringMeasurementPeriodFrom")]
        public DayMonth MeteringMeasurementPeriodFrom { get; set; }
        [JsonProperty("meteringMeasurementPeriodTo")]
        public DayMonth MeteringMeasurementPeriodTo { get; set; }
        /// <summary>
        /// A plain bool is always written, false when unset; the same holds for AutoProlongation at
        /// the end.
        /// </summary>
        [JsonProperty("unlimitedTerm")]
        public bool UnlimitedTerm { get; set; }
        [JsonProperty("adminMembers")]
        public string AdminMembers { get; set; }
        /// <summary>
        /// Left as object like AgreementSideType, so its structure is not checked on reading or
        /// writing.
        /// </summary>
        [JsonProperty("chiefPerson")]
        public object ChiefPerson { get; set; }
        [JsonProperty("orgRegistrationDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? OrgRegistrationDate { get; set; }
        [JsonProperty("paymentDay")]
        public DayMonth PaymentDay { get; set; }
        [JsonProperty("gkuPaymentDay")]
        public DayMonth GkuPaymentDay { get; set; }
        [JsonProperty("additionalInformation")]
        public FileDetails[] AdditionalInformation { get; set; }
        [JsonProperty("versionInfoDTO")]
        public VersionInfoDTO VersionInfoDTO { get; set; }
        [JsonProperty("organizationRootGuid")]
        public string OrganizationRootGuid { get; set; }
        [JsonProperty("ownerVotingGuidList")]
        public object[] OwnerVotingGuidList { get; set; }
        /// <summary>
        /// From here through ProtocolEmpty, a null value drops the key from the serialized JSON
        /// instead of writing null.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdate { get; set; }
        /// <summary>
        /// Nullable, so the enum is only written, by name, when a value has been set.
        /// </summary>
        [JsonProperty("agreementType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AgreementType? AgreementType { get; set; }
        [JsonProperty("dbStatus", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementAgreementStatus? DbStatus { get; set; }
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
        [JsonProperty("published", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Published { get; set; }
        [JsonProperty("managedObjectList", NullValueHandling = NullValueHandling.Ignore)]
        public ManagedObject[] ManagedObjectList { get; set; }
        [JsonProperty("totalCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalCount { get; set; }
        [JsonProperty("asyncInProgress", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AsyncInProgress { get; set; }
        [JsonProperty("fromExternalSystem", NullValueHandling = NullValueHandling.Ignore)]
        public bool? FromExternalSystem { get; set; }
        /// <summary>
        /// Qualified with AgreementData so the type is the one from that namespace, not the
        /// TerminationReason in AgreementTerminateJsonTypes used by AgreementTerminate.
        /// </summary>
        [JsonProperty("terminationReason", NullValueHandling = NullValueHandling.Ignore)]
        public AgreementData.TerminationReason TerminationReason { get; set; }
        [JsonProperty("annulmentReason", NullValueHandling = NullValueHandling.Ignore)]
        public AnnulmentReason AnnulmentReason { get; set; }
        [JsonProperty("userAccept", NullValueHandling = NullValueHandling.Ignore)]
        public bool? UserAccept { get; set; }
        [JsonProperty("zhskBuilding", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ZhskBuilding { get; set; }
        [JsonProperty("protocolEmpty", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ProtocolEmpty { get; set; }
        /// <summary>
        /// Not nullable and without NullValueHandling.Ignore, so this key is always present, false
        /// unless set.
        /// </summary>
        [JsonProperty("autoProlongation")]
        public bool AutoProlongation { get; set; }
    }
}
