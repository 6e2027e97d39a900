/*
 * Reads a search response whose items array is turned into MeteringDeviceInfo objects.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class MeterReadingSearchResult
    {
        [JsonProperty("items")]
        public MeteringDeviceInfo[] Items { get; set; }
    }
}
