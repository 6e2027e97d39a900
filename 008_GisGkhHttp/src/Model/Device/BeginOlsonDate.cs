/*
 * Carries a date in several forms side by side: an Olson code, a millisecond count, raw and local
 * date-time objects, unix time, a UTC code and a string. The raw and local parts use types from
 * the GisGkhHtml.Model.MeteringDevices.MeterReadings namespace.
 */
using Newtonsoft.Json;
using System;
using GisGkhHtml.Model.MeteringDevices.MeterReadings;


namespace GisGkhHttp.Model.Device
{
            public class BeginOlsonDate
            {
                        [JsonProperty("olsonCode",  NullValueHandling = NullValueHandling.Ignore)]
                        public string OlsonCode { get; set; }

                        /// <summary>
                        /// This long is not nullable, so Ignore only skips JSON nulls on read. On
                        /// write it is always emitted, as 0 when unset, unlike its nullable
                        /// counterpart in EndOlsonDate.
                        /// </summary>
                        [JsonProperty("timeInMillis", NullValueHandling = NullValueHandling.Ignore)]
                        public long TimeInMillis { get; set; }

                        /// <summary>
                        /// These two nested objects have no null handling, so when null they are
                        /// written out as JSON null rather than omitted.
                        /// </summary>
                        [JsonProperty("rawDateTime")]
                        public RawDateTime RawDateTime { get; set; }

                        [JsonProperty("localDateTime")]
                        public LocalDateTime LocalDateTime { get; set; }

                        [JsonProperty("unixTime", NullValueHandling = NullValueHandling.Ignore)]
                        public int? UnixTime { get; set; }

                        [JsonProperty("utcCode", NullValueHandling = NullValueHandling.Ignore)]
                        public string UtcCode { get; set; }

                        [JsonProperty("dateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public string DateTime { get; set; }
            }
}
