/*
 * Maps an event's date and time, split into a system pair and an organization pair, each with its
 * own time-zone string. None of the members ignore nulls, so serializing writes every key,
 * including those whose value is null.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Common
{
    public class EventDateInfo
    {
        [JsonProperty("eventDateSystem")]
        public string EventDateSystem { get; set; }

        [JsonProperty("eventTimeSystem")]
        public string EventTimeSystem { get; set; }

        [JsonProperty("systemTimeZone")]
        public string SystemTimeZone { get; set; }

        [JsonProperty("eventDateOrganization")]
        public string EventDateOrganization { get; set; }

        [JsonProperty("eventTimeOrganization")]
        public string EventTimeOrganization { get; set; }

        [JsonProperty("orgTimeZone")]
        public string OrgTimeZone { get; set; }
    }
}
