/*
 * Gives the JSON shapes of one address level and of a house; each property is left out of the
 * output when null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model
{
    public class AddressBase
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        /// <summary>
        /// VotingHelper turns a level into a protocol address area. It sends AoGuid when set and
        /// falls back to Code.
        /// </summary>
        [JsonProperty("aoGuid", NullValueHandling = NullValueHandling.Ignore)] public string AoGuid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("formalName", NullValueHandling = NullValueHandling.Ignore)] public string FormalName { get; set; }
        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)] public string ShortName { get; set; }
    }

    /// <summary>
    /// The house carries its own identifiers, the house number, a status as text and an OKTMO
    /// object, all optional.
    /// </summary>
    public class House2
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("aoGuid", NullValueHandling = NullValueHandling.Ignore)] public string AoGuid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)] public string HouseGuid { get; set; }
        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)] public string HouseNumber { get; set; }
        [JsonProperty("strStatus", NullValueHandling = NullValueHandling.Ignore)] public string StrStatus { get; set; }
        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)] public OktmoBase2 Oktmo { get; set; }
    }
}
