/*
 * Version number with a nullable long lastUpdate stamp. Either one is omitted when null, so an
 * unset stamp is never sent as 0.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class VersionInfo
    {
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdate { get; set; }

        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionNumber { get; set; }
    }
}
