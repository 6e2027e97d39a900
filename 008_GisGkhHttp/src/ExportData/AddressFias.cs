/*
 * Json.NET model of an address filter, serialized as regionCode and searchHistoryAddresses.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.ExportData
{
    public class AddressFias
    {
        [JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        [JsonProperty("searchHistoryAddresses")]
        public bool SearchHistoryAddresses { get; set; }
    }

}
