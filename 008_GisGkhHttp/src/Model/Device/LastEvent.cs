/*
 * Describes an event record: initiator text in two parts, a delegation flag, the event guid, the
 * related entity guid, a NotAllowedInfo flag and timing via EventDateInfo. All members ignore
 * nulls, so only the populated parts are written.
 */
using Newtonsoft.Json;
using System;


namespace GisGkhHttp.Model.Device
{
            public class LastEvent
            {
                        [JsonProperty("initiatorGeneralInfo", NullValueHandling = NullValueHandling.Ignore)]
                        public string InitiatorGeneralInfo { get; set; }

                        [JsonProperty("initiatorAdditionalInfo", NullValueHandling = NullValueHandling.Ignore)]
                        public string InitiatorAdditionalInfo { get; set; }

                        /// <summary>
                        /// Both flags in this class are nullable bools, so three states survive a
                        /// round trip: true, false and absent. An absent value is omitted on write.
                        /// </summary>
                        [JsonProperty("initiatedWithDelegating", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? InitiatedWithDelegating { get; set; }

                        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
                        public string Guid { get; set; }

                        /// <summary>
                        /// The nested EventDateInfo holds the date, time and zone strings, and it
                        /// is dropped entirely from the output when null.
                        /// </summary>
                        [JsonProperty("eventDateInfo", NullValueHandling = NullValueHandling.Ignore)]
                        public EventDateInfo EventDateInfo { get; set; }

                        [JsonProperty("notAllowedInfo", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? NotAllowedInfo { get; set; }

                        [JsonProperty("entityGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string EntityGuid { get; set; }
            }
}
