/*
 * House reference for vote searches; both the guid and the address (GisGkhHttp.Model.Address) are
 * omitted when null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Votes.Search
{
    public class House
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)] public GisGkhHttp.Model.Address Address { get; set; }
    }
}
