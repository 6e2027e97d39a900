/*
 * Reference-book entry giving a reason for archiving a device. It carries identity fields, a code,
 * a nullable actual flag and dates kept as unparsed strings.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceArchive
{
    public class DeviceArchivingReasonRef
    {
        [JsonProperty("classType")]
        public string ClassType { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        /// <summary>
        /// Nullable, so an absent or null actual flag reads as null rather than false.
        /// </summary>
        [JsonProperty("actual")]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("deviceArchivingReason")]
        public string DeviceArchivingReason { get; set; }
    }
}
