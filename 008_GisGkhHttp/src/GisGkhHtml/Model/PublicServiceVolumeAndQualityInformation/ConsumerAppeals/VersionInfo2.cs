/*
 * Has the same shape as VersionInfo: a textual version number and a long lastUpdate stamp that
 * reads 0 when absent.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class VersionInfo2
    {
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }
    }
}
