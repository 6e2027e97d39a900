/*
 * Maps a house address to JSON: region, city, street and house each as a VoteAddArea code/guid
 * pair, plus a formatted text form and house, building and structure numbers. Every key uses
 * NullValueHandling.Ignore, so any part left null is dropped from the output rather than written
 * as null. PublicHouseSearchRequest copies the region, city, street and house number from it.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Votes.Add
{
    /// <summary>
    /// Адрес многоквартирного дома, по которой создается протокол.
    /// </summary>

    public class VoteAddAddress
    {
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedAddress { get; set; }

        [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
        public VoteAddArea Region { get; set; }

        [JsonProperty("city", NullValueHandling = NullValueHandling.Ignore)]
        public VoteAddArea City { get; set; }

        [JsonProperty("street", NullValueHandling = NullValueHandling.Ignore)]
        public VoteAddArea Street { get; set; }

        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
        public VoteAddArea House { get; set; }

        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseNumber { get; set; }

        /// <summary>
        /// Typed object, so whatever JSON value arrives is kept as Json.NET reads it.
        /// </summary>
        [JsonProperty("buildingNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object BuildingNumber { get; set; }

        [JsonProperty("structNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object StructNumber { get; set; }
    }
}
