/*
 * Refers to a calibration interval entry by its guid alone.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class DeviceCalibrationInterval
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}
