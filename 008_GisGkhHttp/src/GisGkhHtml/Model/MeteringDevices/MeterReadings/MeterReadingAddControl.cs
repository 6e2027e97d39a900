/*
 * Pairs a device reference and a reading date with a list of control meterings. It has the same
 * JSON keys as MeterReadingEditControl and differs only in its list element type.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class MeterReadingAddControl
    {
        [JsonProperty("deviceRef")]
        public DeviceRef DeviceRef { get; set; }

        [JsonProperty("valueDate")]
        public ValueDate ValueDate { get; set; }

        [JsonProperty("controlDeviceMeteringList")]
        public ControlDeviceMeteringList[] ControlDeviceMeteringList { get; set; }
    }
}
