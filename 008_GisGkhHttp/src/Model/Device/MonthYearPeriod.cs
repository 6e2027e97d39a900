/*
 * Holds a month and a year as plain ints with no range check. Because they are not nullable, both
 * are always written, and a missing or null JSON value leaves 0.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Device
{
            public class MonthYearPeriod
            {
                        [JsonProperty("month", NullValueHandling = NullValueHandling.Ignore)]
                        public int Month { get; set; }

                        [JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)]
                        public int Year { get; set; }
            }
}
