/*
 * References used in agreement information: a municipal service by guid and code, a rate with an
 * optional value, and the period a rate covers.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.Information
{
    public class MunicipalService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
    }

    public class Rate
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)] public double? Value { get; set; }
    }

    public class RatePeriod
    {
        /// <summary>
        /// There is no DateConverter attribute here, unlike date fields elsewhere in the model. A
        /// null end of the period is left out of the JSON.
        /// </summary>
        [JsonProperty("from", NullValueHandling = NullValueHandling.Ignore)] public DateTime? From { get; set; }
        [JsonProperty("to", NullValueHandling = NullValueHandling.Ignore)] public DateTime? To { get; set; }
    }
}
