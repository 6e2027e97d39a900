/*
 * Reference to an apartment type as the JSON carries it: its guid, code and premise type, all as
 * plain strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model
{
    public class ApartmentType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("premiseType")] public string PremiseType { get; set; }
    }
}
