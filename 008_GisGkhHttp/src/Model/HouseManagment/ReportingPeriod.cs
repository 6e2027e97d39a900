/*
 * Holds the JSON shapes for reporting periods. ReportingPeriodRequest carries a house guid, and
 * ReportingPeriods wraps a reply made of a timestamp plus an array of ReportingPeriod entries,
 * each with its MonthYear period and a work list guid.
 */
using GisGkhHttp;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    public class ReportingPeriod
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("period")]
        public MonthYear Period { get; set; }

        [JsonProperty("workListGuid")]
        public string WorkListGuid { get; set; }
    }

    public class ReportingPeriods
    {
        [JsonProperty("responseTimestamp")]
        public string ResponseTimestamp { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("periods")]
        public ReportingPeriod[] Periods { get; set; }
    }

    /// <summary>
    /// Internal, so only this assembly can build it; with no null rule, a null HouseGuid is written
    /// as null unless the serializer settings say otherwise.
    /// </summary>
    internal class ReportingPeriodRequest
    {
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }
    }

}
