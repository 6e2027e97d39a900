/*
 * Pairs a textual version number with a lastUpdate stamp held as long. A missing stamp reads as 0.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class VersionInfo
    {
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }
    }
}
