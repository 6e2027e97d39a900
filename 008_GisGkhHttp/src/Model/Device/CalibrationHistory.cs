/*
 * Mirrors a calibration-history record whose fields are all typed object and all left out of the
 * output when null. Because of this the class accepts whatever JSON shape arrives without
 * conversion errors, and callers must inspect and cast each value themselves.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Device
{
            public class CalibrationHistory
            {
                        /// <summary>
                        /// With an object target Newtonsoft keeps JSON scalars as boxed primitives,
                        /// with whole numbers as long, and keeps nested objects or arrays as
                        /// JObject or JArray. Every property here therefore needs a runtime type
                        /// check before use.
                        /// </summary>
                        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
                        public object Guid { get; set; }

                        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public object RootGuid { get; set; }

                        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
                        public object VersionNumber { get; set; }

                        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
                        public object LastUpdateUnixTime { get; set; }

                        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
                        public object LastUpdateDate { get; set; }

                        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
                        public object CreateDate { get; set; }

                        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
                        public object ReadOnly { get; set; }

                        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
                        public object Active { get; set; }

                        /// <summary>
                        /// A list arrives as a JArray when present; its element shape is not
                        /// modelled by this class.
                        /// </summary>
                        [JsonProperty("deviceCalibrationList", NullValueHandling = NullValueHandling.Ignore)]
                        public object DeviceCalibrationList { get; set; }
            }
}
