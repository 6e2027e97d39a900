/*
 * Holds one archiving-reason entry that Newtonsoft.Json reads from or writes to JSON, with each
 * property bound to its camelCase key by JsonProperty. Both dates stay strings, so no date parsing
 * or time-zone conversion happens here.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Device
{
            public class ArchivingReason
            {
                        [JsonProperty("guid")]
                        public string Guid { get; set; }

                        [JsonProperty("code")]
                        public string Code { get; set; }

                        [JsonProperty("rootEntityGuid")]
                        public string RootEntityGuid { get; set; }

                        /// <summary>
                        /// No null handling is set, so a JSON null here makes deserialization of
                        /// this bool throw, while a missing key leaves it false.
                        /// </summary>
                        [JsonProperty("actual")]
                        public bool Actual { get; set; }

                        [JsonProperty("lastUpdateDate")]
                        public string LastUpdateDate { get; set; }

                        [JsonProperty("createDate")]
                        public string CreateDate { get; set; }

                        [JsonProperty("deviceArchivingReason")]
                        public string DeviceArchivingReason { get; set; }
            }
}
