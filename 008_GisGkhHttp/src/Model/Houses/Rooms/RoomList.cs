/*
 * One page of room search results: a nullable server-reported Total and the RoomInfo records in
 * Items.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Houses.Rooms
{
	public class RoomList
	{
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("items")]
        public RoomInfo[] Items { get; set; }
    }
}
