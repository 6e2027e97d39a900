/*
 * JSON shapes for an agreement's planned volumes and feed modes, and for editing its temperature
 * data. Each FeedModeDTO pairs a communal service and resource with a volume measured in the Okei
 * unit from the enclosing Rso namespace, plus a feed-mode string. PlannedVolumesAndFeedMode and
 * RsoTemperatureEdit both group their per-item lists under an agreement guid.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rso.PVAFM
{
    public class CommunalService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public class CommunalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public class FeedModeDTO
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("communalService")] public CommunalService CommunalService { get; set; }
        [JsonProperty("communalResource")] public CommunalResource CommunalResource { get; set; }
        /// <summary>
        /// The volume is nullable, and with no null handling set a missing volume is written as
        /// null rather than 0.
        /// </summary>
        [JsonProperty("volume")] public double? Volume { get; set; }
        [JsonProperty("okei")] public Okei Okei { get; set; }
        /// <summary>
        /// The feed mode is a free string, not an enum, so no value checking happens here.
        /// </summary>
        [JsonProperty("feedMode")] public string FeedMode { get; set; }
    }

    public class FeedModeHouse
    {
        /// <summary>
        /// LastUpdate is a raw long with no date conversion.
        /// </summary>
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
        [JsonProperty("volume")] public double? Volume { get; set; }
        [JsonProperty("okei")] public Okei Okei { get; set; }
        [JsonProperty("feedMode")] public string FeedMode { get; set; }
    }

    public class PlannedVolumesAndFeedMode
    {
        /// <summary>
        /// The agreement guid is omitted when null; the list is always written, and appears as null
        /// if unset.
        /// </summary>
        [JsonProperty("agreementGuid", NullValueHandling = NullValueHandling.Ignore)] public string AgreementGuid { get; set; }
        [JsonProperty("feedModeDTOs")] public List<FeedModeDTO> FeedModeDTOs { get; set; }
    }

    public class TemperatureDataDTO
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("agreementGuid")] public string AgreementGuid { get; set; }
        [JsonProperty("rsoHouseRootGuid")] public string RsoHouseRootGuid { get; set; }
        /// <summary>
        /// The outdoor temperature is an int, while both pipe temperatures stay strings; a
        /// fractional outdoor value in incoming JSON would not fit this type.
        /// </summary>
        [JsonProperty("outDoorTemperature")] public int OutDoorTemperature { get; set; }
        [JsonProperty("temperatureInSupplyPipe")] public string TemperatureInSupplyPipe { get; set; }
        [JsonProperty("temperatureInReturnPipe")] public string TemperatureInReturnPipe { get; set; }
    }

    public class RsoTemperatureEdit
    {
        [JsonProperty("agreementGuid")] public string AgreementGuid { get; set; }
        [JsonProperty("temperatureDataDTOs")] public List<TemperatureDataDTO> TemperatureDataDTOs { get; set; }
    }

    /// <summary>
    /// Measure carries only guid and code, and both are always written.
    /// </summary>
    public class Measure
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
    }

    /// <summary>
    /// Guid and code drop out when null, but the name is always written, so a metric can be sent by
    /// name alone.
    /// </summary>
    public class Metric
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }
}
