/*
 * Holds only a date string; unlike the reading model's RawDateTime, it has no time or zone fields.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class RawDateTime
    {
        [JsonProperty("date")]
        public string Date { get; set; }
    }
}
