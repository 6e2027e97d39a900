/*
 * Maps the latest event recorded for an entity: who started it, the entity's identifier,
 * delegation and restriction flags, and the event time. The time is held in a nested
 * EventDateInfo.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Common
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class LastEvent
    {
        [JsonProperty("initiatorGeneralInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string InitiatorGeneralInfo { get; set; }

        [JsonProperty("initiatorAdditionalInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string InitiatorAdditionalInfo { get; set; }

        [JsonProperty("initiatedWithDelegating", NullValueHandling = NullValueHandling.Ignore)]
        public bool? InitiatedWithDelegating { get; set; }

        /// <summary>
        /// Guid and EventDateInfo lack NullValueHandling.Ignore, so they are written even when
        /// null. The other members are dropped when null.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("entityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string EntityGuid { get; set; }

        [JsonProperty("eventDateInfo")]
        public EventDateInfo EventDateInfo { get; set; }

        [JsonProperty("notAllowedInfo", NullValueHandling = NullValueHandling.Ignore)]
        public bool? NotAllowedInfo { get; set; }

    }
}
