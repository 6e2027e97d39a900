/*
 * Room search criteria for Json.NET: HouseGuid and Actual are dropped when null, ApartmentGuid is
 * not, so setting only HouseGuid to "h" yields {"houseGuid":"h","apartmentGuid":null}.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses.Rooms
{
    
    public class RoomSearchRequest
    {
        [JsonProperty("houseGuid",NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        [JsonProperty("apartmentGuid")]
        public string ApartmentGuid { get; set; }

        [JsonProperty("actual",NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
    }
}
