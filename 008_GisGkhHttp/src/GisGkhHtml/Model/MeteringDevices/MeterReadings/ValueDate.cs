/*
 * Wraps a RawDateTime under the rawDateTime key to give a reading's date.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class ValueDate
    {
        [JsonProperty("rawDateTime")]
        public RawDateTime RawDateTime { get; set; }
    }
}
