/*
 * Holds the metadata of one attached document as Newtonsoft.Json maps it: identifiers, content
 * type, description, file name, size and creation date.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class Act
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
        /// The size is kept as a string, so nothing numeric is parsed or checked on read.
        /// </summary>
        [JsonProperty("fileSize")]
        public string FileSize { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }
    }
}
