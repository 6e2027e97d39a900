/*
 * Holds the reply to a house search: a total count, two flags and the HouseInfo items, each left
 * null when its key is absent from the JSON.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class HousesSearchResult
    {
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("calcCountLimitIsOver")]
        public bool? CalcCountLimitIsOver { get; set; }

        [JsonProperty("hasDeprecatedAddresses")]
        public bool? HasDeprecatedAddresses { get; set; }

        /// <summary>
        /// Stays null, not empty, if the reply has no "items" key.
        /// </summary>
        [JsonProperty("items")]
        public HouseInfo[] Items { get; set; }
    }
}
