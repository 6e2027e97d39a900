/*
 * Serializes a reference made of an optional guid and code; either one is left out of the JSON
 * when null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Accounts
{
    public class Basement
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
    }
}
