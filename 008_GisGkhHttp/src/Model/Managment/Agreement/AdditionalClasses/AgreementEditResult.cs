/*
 * Carries the JSON reply to an agreement edit: a version guid and an optional numeric last-update
 * value.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    public class AgreementEditResult
    {
        [JsonProperty("versionGuid")]
        public string VersionGuid { get; set; }

        [JsonProperty("lastUpdate")]
        public long? LastUpdate { get; set; }
    }
}
