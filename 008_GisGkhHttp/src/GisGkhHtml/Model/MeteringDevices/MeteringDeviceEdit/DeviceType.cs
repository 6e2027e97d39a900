/*
 * Names a device type by its guid; no other field is carried.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class DeviceType
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}
