/*
 * Keeps a date, a time, a time with seconds and a time-zone code as raw strings. Nothing parses
 * them, so their format is whatever the JSON holds.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class RawDateTime
    {

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("tzCode")]
        public string TzCode { get; set; }

        [JsonProperty("time")]
        public string Time { get; set; }

        [JsonProperty("timeWithSeconds")]
        public string TimeWithSeconds { get; set; }

    }
}
