/*
 * Same JSON keys as MeterReadingAddControl (deviceRef, valueDate and controlDeviceMeteringList),
 * but its list holds ControlDeviceMeteringList2 elements.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class MeterReadingEditControl
    {
        [JsonProperty("deviceRef")]
        public DeviceRef DeviceRef { get; set; }

        [JsonProperty("valueDate")]
        public ValueDate ValueDate { get; set; }

        [JsonProperty("controlDeviceMeteringList")]
        public ControlDeviceMeteringList2[] ControlDeviceMeteringList { get; set; }
    }
}
