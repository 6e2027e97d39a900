/*
 * Holds version metadata in which only Guid is typed. The other three properties are object, so
 * any JSON value lands there as is, and callers must inspect or cast it.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.AgreementData
{
    public class VersionInfoDTO
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdate")]
        public object LastUpdate { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [JsonProperty("versionDateTime")]
        public object VersionDateTime { get; set; }
    }
}
