/*
 * Carries two string values read from JSON by Newtonsoft.Json, bound through attributes to the
 * camelCase names committedRevision and projectVersion.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model
{
    class GisVersion
    {
        [JsonProperty("committedRevision")]
        public string CommittedRevision { get; set; }
        [JsonProperty("projectVersion")]
        public string ProjectVersion { get; set; }
    }
}
