/*
 * Holds the calendar type and id strings of a chronology nested in LocalDateTime; either one is
 * left out of written JSON when null.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class Chronology
    {
        [JsonProperty("calendarType", NullValueHandling = NullValueHandling.Ignore)]
        public string CalendarType { get; set; }

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
}
