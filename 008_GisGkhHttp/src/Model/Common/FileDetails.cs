/*
 * Maps the metadata the service returns for a stored file, such as its name, size, content
 * identifiers, check flags and digest. No property ignores nulls, so every key is written when
 * serializing, even when its value is null.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Common
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class FileDetails
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// An int, so a size above 2,147,483,647 bytes makes deserialization fail instead of being
        /// stored.
        /// </summary>
        [JsonProperty("fileSize")]
        public int? FileSize { get; set; }

        [JsonProperty("contentGuid")]
        public string ContentGuid { get; set; }

        [JsonProperty("contentType")]
        public string ContentType { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// VirusChecked and Infected are separate nullable flags. Null in either one means the key
        /// was missing or null, not false.
        /// </summary>
        [JsonProperty("virusChecked")]
        public bool? VirusChecked { get; set; }

        [JsonProperty("infected")]
        public bool? Infected { get; set; }

        [JsonProperty("isSignatureCreated")]
        public bool? IsSignatureCreated { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// An int, unlike the long timestamps elsewhere, so a larger number fails to read.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public int? LastUpdate { get; set; }

        [JsonProperty("gost34Digest")]
        public string Gost34Digest { get; set; }
    }
}
