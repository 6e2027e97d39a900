/*
 * Describes a date range as begin and end date strings with an Olson code, plus optional
 * BeginOlsonDate and EndOlsonDate objects for each boundary. Every property ignores nulls, so a
 * partly filled period serializes only the fields that are set.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Device
{
            public class DatePeriod
            {
                        [JsonProperty("beginDate", NullValueHandling = NullValueHandling.Ignore)]
                        public string BeginDate { get; set; }

                        [JsonProperty("endDate", NullValueHandling = NullValueHandling.Ignore)]
                        public string EndDate { get; set; }

                        [JsonProperty("olsonCode", NullValueHandling = NullValueHandling.Ignore)]
                        public string OlsonCode { get; set; }

                        /// <summary>
                        /// This flag is nullable, so an unset value is left out of the JSON instead
                        /// of being sent as false.
                        /// </summary>
                        [JsonProperty("allowTransferAnyDay", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? AllowTransferAnyDay { get; set; }

                        [JsonProperty("endOlsonDate", NullValueHandling = NullValueHandling.Ignore)]
                        public EndOlsonDate EndOlsonDate { get; set; }

                        [JsonProperty("beginOlsonDate", NullValueHandling = NullValueHandling.Ignore)]
                        public BeginOlsonDate BeginOlsonDate { get; set; }
            }
}
