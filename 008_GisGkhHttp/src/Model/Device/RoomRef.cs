/*
 * Describes a room reference made of identity, version and status fields plus the room number and
 * uid. No property sets null handling, so nulls are written out as JSON null. Several fields are
 * typed object so that they accept any JSON shape.
 */
using Newtonsoft.Json;
using System;


namespace GisGkhHttp.Model.Device
{
            public class RoomRef
            {
                        [JsonProperty("guid")]
                        public string Guid { get; set; }

                        /// <summary>
                        /// Object-typed fields receive boxed primitives for scalars and JObject or
                        /// JArray for nested JSON, so callers must check the type before using
                        /// them.
                        /// </summary>
                        [JsonProperty("rootGuid")]
                        public object RootGuid { get; set; }

                        [JsonProperty("versionNumber")]
                        public object VersionNumber { get; set; }

                        /// <summary>
                        /// This is a non-nullable long without null handling: a JSON null here
                        /// makes deserialization throw, while a missing key leaves 0.
                        /// </summary>
                        [JsonProperty("lastUpdateUnixTime")]
                        public long LastUpdateUnixTime { get; set; }

                        [JsonProperty("lastUpdateDate")]
                        public string LastUpdateDate { get; set; }

                        [JsonProperty("createDate")]
                        public object CreateDate { get; set; }

                        [JsonProperty("readOnly")]
                        public object ReadOnly { get; set; }

                        /// <summary>
                        /// This plain bool follows the same rule, so a JSON null throws on read and
                        /// a missing key reads as false.
                        /// </summary>
                        [JsonProperty("active")]
                        public bool Active { get; set; }

                        [JsonProperty("houseCancelled")]
                        public object HouseCancelled { get; set; }

                        [JsonProperty("asyncProcessing")]
                        public object AsyncProcessing { get; set; }

                        /// <summary>
                        /// Status is free text; this class enforces no set of allowed values.
                        /// </summary>
                        [JsonProperty("status")]
                        public string Status { get; set; }

                        [JsonProperty("cancellationReasonCode")]
                        public object CancellationReasonCode { get; set; }

                        [JsonProperty("cancellationComment")]
                        public object CancellationComment { get; set; }

                        [JsonProperty("roomUid")]
                        public string RoomUid { get; set; }

                        [JsonProperty("roomNumber")]
                        public string RoomNumber { get; set; }

                        [JsonProperty("lastEventDate")]
                        public object LastEventDate { get; set; }

                        /// <summary>
                        /// Like Active, this is a plain bool: a missing key reads as false, and a
                        /// JSON null makes deserialization throw.
                        /// </summary>
                        [JsonProperty("canceledOrAsyncProcessed")]
                        public bool CanceledOrAsyncProcessed { get; set; }
            }
}
