/*
 * Wraps this namespace's RawDateTime, which carries only a date string.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class DateTimeStamp
    {
        [JsonProperty("rawDateTime")]
        public RawDateTime RawDateTime { get; set; }
    }
}
