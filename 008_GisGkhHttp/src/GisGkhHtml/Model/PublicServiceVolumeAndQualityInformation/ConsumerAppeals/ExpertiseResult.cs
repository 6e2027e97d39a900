/*
 * Holds the metadata of one attached file under the same JSON keys as Act: guid, contentGuid,
 * content type, description, name, size and creation date.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class ExpertiseResult
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("contentGuid")]
        public string ContentGuid { get; set; }

        [JsonProperty("contentType")]
        public string ContentType { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Size and creation date stay as raw strings. Callers get the text exactly as it arrived.
        /// </summary>
        [JsonProperty("fileSize")]
        public string FileSize { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }
    }
}
