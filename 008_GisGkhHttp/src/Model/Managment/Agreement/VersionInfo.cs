/*
 * Models version details with all four fields nullable and omitted when null, so an unset
 * VersionInfo serializes as an empty JSON object.
 */
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class VersionInfo
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdate { get; set; }
        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionNumber { get; set; }
        /// <summary>
        /// Held as a string, so the value is carried as text with no date parsing.
        /// </summary>
        [JsonProperty("versionDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionDateTime { get; set; }
    }
}
