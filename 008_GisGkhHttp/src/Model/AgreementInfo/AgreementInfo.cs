/*
 * Reads a shorter view of a management agreement under the same JSON names as the fuller agreement
 * model. JSON members with no property here are skipped under Json.NET's default settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Enums;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.AgreementInfo
{
    public class AgreementInfo
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        /// <summary>
        /// lastUpdate is a plain long, so a missing value reads as 0.
        /// </summary>
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("agreementType")] [JsonConverter(typeof(StringEnumConverter))] public AgreementType AgreementType { get; set; }
        [JsonProperty("agreementStatus")] [JsonConverter(typeof(StringEnumConverter))] public ManagementAgreementStatus AgreementStatus { get; set; }
        /// <summary>
        /// Unlike the fuller model, SignDate is not nullable here, so an agreement read without a
        /// signDate field holds DateTime.MinValue.
        /// </summary>
        [JsonProperty("signDate")] [JsonConverter(typeof(DateConverter))] public DateTime SignDate { get; set; }
        [JsonProperty("effectiveDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EffectiveDate { get; set; }
        [JsonProperty("endDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EndDate { get; set; }
        [JsonProperty("managementOrgGuid")] public string ManagementOrgGuid { get; set; }
        [JsonProperty("managementOrgRootGuid")] public string ManagementOrgRootGuid { get; set; }
        [JsonProperty("managedObjectList")] public GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject[] ManagedObjectList { get; set; }
    }
}
