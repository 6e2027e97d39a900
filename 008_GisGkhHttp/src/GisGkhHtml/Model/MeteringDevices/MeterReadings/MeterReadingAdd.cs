/*
 * Request body for adding readings, wrapping the device meterings array under the deviceMeterings
 * key.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class MeterReadingAdd
    {
        [JsonProperty("deviceMeterings")]
        public DeviceMetering[] DeviceMeterings { get; set; }
    }
}
