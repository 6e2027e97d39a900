/*
 * Request body for an organization search by ogrn, identical to OrgSearchByINN except that the
 * ogrn key replaces inn. By default a null Region is written as JSON null, unlike
 * FoundObjectsSearch.OktmoCode, which is marked to be omitted.
 */
using Newtonsoft.Json;
using GisGkhHttp.Model.OrgSearchResult;

namespace GisGkhHttp.Model.OrgSearch
{
    internal class OrgSearchByORGN
    {
        [JsonProperty("lastInfo")]
        public bool LastInfo { get; set; }
        [JsonProperty("actingOrganizations")]
        public bool ActingOrganizations { get; set; }
        [JsonProperty("fromEgr")]
        public bool FromEgr { get; set; }
        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }
        [JsonProperty("region")]
        public object Region { get; set; }
        [JsonProperty("organizationType")]
        public string OrganizationType { get; set; }
    }
}
