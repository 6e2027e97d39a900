/*
 * Identifies a device by guid, root guid and organization guid along with its DeviceType. Each
 * property is omitted from the output when null, so a partly filled reference can still be sent.
 */
using Newtonsoft.Json;
using System;


namespace GisGkhHttp.Model.Device
{
            public class DeviceRef
            {
                        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
                        public string Guid { get; set; }

                        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string RootGuid { get; set; }

                        /// <summary>
                        /// Typed object, so a number here stays a boxed long and a string stays a
                        /// string; callers must check which one arrived.
                        /// </summary>
                        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
                        public object LastUpdateUnixTime { get; set; }

                        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string OrganizationGuid { get; set; }

                        [JsonProperty("deviceType", NullValueHandling = NullValueHandling.Ignore)]
                        public DeviceType DeviceType { get; set; }
            }
}
