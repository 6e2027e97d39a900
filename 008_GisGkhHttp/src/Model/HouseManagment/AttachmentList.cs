/*
 * Describes one attached file's metadata as exchanged in JSON: name, description, content type,
 * size, content reference and digest, plus record bookkeeping fields. Null properties are omitted
 * on output. Both dates stay raw strings here, unlike the Attachment class in PlannedWork.cs,
 * whose createDate goes through a custom converter.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class AttachmentList
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }
        [JsonProperty("fileName", NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
        [JsonProperty("contentType", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentType { get; set; }
        /// <summary>
        /// Because int can never be null, the ignore setting never drops this field on output, so
        /// an unset size is written as 0. On input, a JSON null is skipped and leaves the value at
        /// 0.
        /// </summary>
        [JsonProperty("fileSize", NullValueHandling = NullValueHandling.Ignore)]
        public int FileSize { get; set; }
        [JsonProperty("contentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentGuid { get; set; }
        [JsonProperty("gost34Digest", NullValueHandling = NullValueHandling.Ignore)]
        public string Gost34Digest { get; set; }
    }
}
