/*
 * JSON contracts for consumer appeals tied to a volume and quality record. ConsumerAppealInfo is
 * the read shape, with the agreement reference nested under "agreementInfo". ConsumerAppealData
 * omits any null member, so it can carry any subset of guid, status and date. ConsumerAppealAdd
 * always sends volumeQualityGuid, while its house, act and expertise result arrays are left out
 * when null. ConsumerAppealEdit inherits all of those members and adds a guid that is always
 * written.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class AgreementRefInfo
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("number")] public string Number { get; set; }
    }

    public class ConsumerAppealInfo
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("agreementInfo")] public AgreementRefInfo AgreemetInfo { get; set; }
    }

    public class ConsumerAppealData
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)] public string Status { get; set; }
        [JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)] public string Date { get; set; }
    }

    public class ConsumerAppealAdd
    {
        [JsonProperty("volumeQualityGuid")] public string VolumeQualityGuid { get; set; }
        [JsonProperty("houses", NullValueHandling = NullValueHandling.Ignore)] public House[] Houses { get; set; }
        [JsonProperty("acts", NullValueHandling = NullValueHandling.Ignore)] public Act[] Acts { get; set; }
        [JsonProperty("expertiseResults", NullValueHandling = NullValueHandling.Ignore)] public ExpertiseResult[] ExpertiseResults { get; set; }
    }

    public class ConsumerAppealEdit : ConsumerAppealAdd
    {
        [JsonProperty("guid")] public string Guid { get; set; }
    }
}
