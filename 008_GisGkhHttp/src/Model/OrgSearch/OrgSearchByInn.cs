/*
 * Request body for an organization search by inn, written under the JsonProperty keys. Booleans
 * left unset serialize as false. A null Region or OrganizationType is written as JSON null unless
 * the serializer settings drop nulls.
 */
using GisGkhHttp.Model.OrgSearchResult;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.OrgSearch
{
    internal class OrgSearchByINN
    {
        [JsonProperty("lastInfo")]
        public bool LastInfo { get; set; }
        [JsonProperty("actingOrganizations")]
        public bool ActingOrganizations { get; set; }
        [JsonProperty("fromEgr")]
        public bool FromEgr { get; set; }
        [JsonProperty("inn")]
        public string Inn { get; set; }
        [JsonProperty("region")]
        public object Region { get; set; }
        [JsonProperty("organizationType")]
        public string OrganizationType { get; set; }
    }
}
