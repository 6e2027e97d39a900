/*
 * A work item from a reference list: guid, code, an optional name, an actual flag and a lastUpdate
 * stamp. Only the name is left out of the JSON when null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.Payment
{
    public class Work
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
        [JsonProperty("actual")] public bool Actual { get; set; }
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
    }
}
