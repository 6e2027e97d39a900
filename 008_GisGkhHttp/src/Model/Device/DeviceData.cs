/*
 * Wraps a single Device under a "device" key; when Device is null the wrapper serializes as an
 * empty object.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Device
{
            public class DeviceData
            {
                        [JsonProperty("device", NullValueHandling = NullValueHandling.Ignore)]
                        public Device Device { get; set; }
            }
}
