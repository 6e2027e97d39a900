/*
 * Carries a date-time split into separate JSON fields. Each field is nullable, so any part missing
 * from the input stays null when read and is left out when the object is written back.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class LocalDateTime
    {

        [JsonProperty("nano", NullValueHandling = NullValueHandling.Ignore)]
        public int? Nano { get; set; }

        [JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)]
        public int? Year { get; set; }

        /// <summary>
        /// Month arrives as a string, and the numeric month is read separately into MonthValue. The
        /// two are independent properties, and nothing here checks that they agree.
        /// </summary>
        [JsonProperty("month", NullValueHandling = NullValueHandling.Ignore)]
        public string Month { get; set; }

        [JsonProperty("hour", NullValueHandling = NullValueHandling.Ignore)]
        public int? Hour { get; set; }

        [JsonProperty("minute", NullValueHandling = NullValueHandling.Ignore)]
        public int? Minute { get; set; }

        [JsonProperty("second", NullValueHandling = NullValueHandling.Ignore)]
        public int? Second { get; set; }

        [JsonProperty("dayOfYear", NullValueHandling = NullValueHandling.Ignore)]
        public int? DayOfYear { get; set; }

        /// <summary>
        /// The day of week is also a string; only DayOfYear and DayOfMonth are read as integers.
        /// </summary>
        [JsonProperty("dayOfWeek", NullValueHandling = NullValueHandling.Ignore)]
        public string DayOfWeek { get; set; }

        [JsonProperty("dayOfMonth", NullValueHandling = NullValueHandling.Ignore)]
        public int? DayOfMonth { get; set; }

        [JsonProperty("monthValue", NullValueHandling = NullValueHandling.Ignore)]
        public int? MonthValue { get; set; }

        [JsonProperty("chronology", NullValueHandling = NullValueHandling.Ignore)]
        public Chronology Chronology { get; set; }
    }
}
