/*
 * Has the same shape as BeginOlsonDate, but every property here ignores nulls. Unset fields,
 * including the nested raw and local date-time objects, are therefore left out of the JSON rather
 * than written as null.
 */
using Newtonsoft.Json;
using System;
using GisGkhHtml.Model.MeteringDevices.MeterReadings;

namespace GisGkhHttp.Model.Device
{
            public class EndOlsonDate
            {
                        [JsonProperty("olsonCode", NullValueHandling = NullValueHandling.Ignore)]
                        public string OlsonCode { get; set; }

                        /// <summary>
                        /// Nullable here, unlike in BeginOlsonDate, so a missing millisecond value
                        /// is omitted on write instead of being serialized as 0.
                        /// </summary>
                        [JsonProperty("timeInMillis", NullValueHandling = NullValueHandling.Ignore)]
                        public long? TimeInMillis { get; set; }

                        [JsonProperty("rawDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public RawDateTime RawDateTime { get; set; }

                        [JsonProperty("localDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public LocalDateTime LocalDateTime { get; set; }

                        [JsonProperty("unixTime", NullValueHandling = NullValueHandling.Ignore)]
                        public int? UnixTime { get; set; }

                        [JsonProperty("utcCode", NullValueHandling = NullValueHandling.Ignore)]
                        public string UtcCode { get; set; }

                        [JsonProperty("dateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public string DateTime { get; set; }
            }
}
