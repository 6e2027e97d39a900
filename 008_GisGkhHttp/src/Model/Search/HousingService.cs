/*
 * Maps one service entry: three provided flags, plus details nested in HousingServiceChild.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class HousingService
    {
        [JsonProperty("provided")]
        public bool Provided { get; set; }

        [JsonProperty("isServiceRSOProvided")]
        public bool IsServiceRSOProvided { get; set; }

        [JsonProperty("isServiceTKOProvided")]
        public bool IsServiceTKOProvided { get; set; }

        /// <summary>
        /// The JSON key stays housingService even though the property is named HousingServiceChild.
        /// </summary>
        [JsonProperty("housingService")]
        public HousingServiceChild HousingServiceChild { get; set; }
    }
}
