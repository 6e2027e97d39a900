/*
 * Wraps the JSON array under deviceMeterings as DeviceMeteringsList. The property is left null
 * when the key is absent or null.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Device
{
    public class DeviceCurrentMeterings
    {
        [JsonProperty("deviceMeterings", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceCurrentMetering[] DeviceMeteringsList { get; set; }
    }
}
