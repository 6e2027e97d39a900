/*
 * Records when an event happened as separate date, time and time-zone strings from two viewpoints,
 * the system's and the organization's. Everything stays text, so combining the parts into a real
 * date-time or converting zones is left to callers. Absent parts are dropped on output.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Device
{
            public class EventDateInfo
            {
                        [JsonProperty("eventDateSystem", NullValueHandling = NullValueHandling.Ignore)]
                        public string EventDateSystem { get; set; }

                        [JsonProperty("eventTimeSystem", NullValueHandling = NullValueHandling.Ignore)]
                        public string EventTimeSystem { get; set; }

                        [JsonProperty("systemTimeZone", NullValueHandling = NullValueHandling.Ignore)]
                        public string SystemTimeZone { get; set; }

                        /// <summary>
                        /// This organization triple parallels the system triple above; this class
                        /// does not derive either one from the other.
                        /// </summary>
                        [JsonProperty("eventDateOrganization", NullValueHandling = NullValueHandling.Ignore)]
                        public string EventDateOrganization { get; set; }

                        [JsonProperty("eventTimeOrganization", NullValueHandling = NullValueHandling.Ignore)]
                        public string EventTimeOrganization { get; set; }

                        [JsonProperty("orgTimeZone", NullValueHandling = NullValueHandling.Ignore)]
                        public string OrgTimeZone { get; set; }
            }
}
