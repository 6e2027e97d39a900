/*
 * Maps a management agreement to the portal's JSON. Enums travel as member names through
 * StringEnumConverter and dates through DateConverter. Payment and metering days are DayMonth
 * values, and each attachment group is a FileDetails array. No property ignores nulls, so an unset
 * reference or array is written as null. The non-nullable number, enum and bool members are always
 * written; when never set they hold 0, enum value 0 or false.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.AgreementDataNew
{
    public class AgreementNew
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        /// <summary>
        /// A missing lastUpdate leaves 0, and a JSON null cannot be read into this non-nullable
        /// long.
        /// </summary>
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
        [JsonProperty("number")] public string Number { get; set; }
        /// <summary>
        /// An enum name the converter does not know makes deserialization fail rather than fall
        /// back to a default.
        /// </summary>
        [JsonProperty("agreementType")] [JsonConverter(typeof(StringEnumConverter))] public AgreementType AgreementType { get; set; }
        [JsonProperty("agreementPartyType")] [JsonConverter(typeof(StringEnumConverter))] public AgreementPartyType AgreementPartyType { get; set; }
        [JsonProperty("agreementBasis")] [JsonConverter(typeof(StringEnumConverter))] public AgreementBasis AgreementBasis { get; set; }
        [JsonProperty("agreementStatus")] [JsonConverter(typeof(StringEnumConverter))] public ManagementAgreementStatus AgreementStatus { get; set; }
        [JsonProperty("signDate")] [JsonConverter(typeof(DateConverter))] public DateTime? SignDate { get; set; }
        [JsonProperty("effectiveDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EffectiveDate { get; set; }
        [JsonProperty("endDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EndDate { get; set; }
        /// <summary>
        /// AllowTransfer is the only nullable flag; UserAccept and AutoProlongation below always
        /// send true or false.
        /// </summary>
        [JsonProperty("allowTransfer")] public bool? AllowTransfer { get; set; }
        [JsonProperty("userAccept")] public bool UserAccept { get; set; }
        [JsonProperty("autoProlongation")] public bool AutoProlongation { get; set; }
        [JsonProperty("managementOrgGuid")] public string ManagementOrgGuid { get; set; }
        [JsonProperty("managementOrgRootGuid")] public string ManagementOrgRootGuid { get; set; }
        /// <summary>
        /// Typed as object, so whatever JSON value arrives, a string or a nested object, is kept
        /// and can be written back.
        /// </summary>
        [JsonProperty("secondPartyOrgGuid")] public object SecondPartyOrgGuid { get; set; }
        [JsonProperty("secondPartyOrgRootGuid")] public string SecondPartyOrgRootGuid { get; set; }
        [JsonProperty("versionInfoDTO")] public VersionInfoDTO VersionInfoDTO { get; set; }
        [JsonProperty("gkuPaymentDay")] public DayMonth GkuPaymentDay { get; set; }
        [JsonProperty("meteringMeasurementPeriodFrom")] public DayMonth MeteringMeasurementPeriodFrom { get; set; }
        [JsonProperty("meteringMeasurementPeriodTo")] public DayMonth MeteringMeasurementPeriodTo { get; set; }
        [JsonProperty("paymentDay")] public DayMonth PaymentDay { get; set; }
        [JsonProperty("terminationDocument")] public object[] TerminationDocument { get; set; }
        [JsonProperty("managedObjectList")] public ManagedObject[] ManagedObjectList { get; set; }
        [JsonProperty("additionalInformation")] public FileDetails[] AdditionalInformation { get; set; }
        [JsonProperty("ownerRegisterAttatchments")] public FileDetails[] OwnerRegisterAttatchments { get; set; }
        [JsonProperty("protocol")] public FileDetails[] Protocol { get; set; }
        [JsonProperty("protocolPoll")] public FileDetails[] ProtocolPoll { get; set; }
        [JsonProperty("cooperativeBuilderAttachments")] public FileDetails[] CooperativeBuilderAttachments { get; set; }
    }
}
