/*
 * Reference contracts for metering devices: a municipal resource identified by guid, with an
 * optional code and name, and the reading list of an existing device. The list carries its own
 * guid and always writes metering1. It drops metering2, metering3 and meteringType from the JSON
 * when they are null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices
{
    public class MunicipalResource2
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("municipalResourceName", NullValueHandling = NullValueHandling.Ignore)] public string MunicipalResourceName { get; set; }
    }

    /// <summary>
    /// Differs from the add-side list of the same name by its guid and by omitting a null
    /// meteringType.
    /// </summary>
    public class BaseMeteringList
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("municipalResource")] public MunicipalResource2 MunicipalResource { get; set; }
        [JsonProperty("metering1")] public string Metering1 { get; set; }
        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)] public string Metering2 { get; set; }
        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)] public string Metering3 { get; set; }
        [JsonProperty("meteringType", NullValueHandling = NullValueHandling.Ignore)] public string MeteringType { get; set; }
    }
}
