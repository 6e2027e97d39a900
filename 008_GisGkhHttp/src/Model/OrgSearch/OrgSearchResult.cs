/*
 * Wraps the items array of search hits. Items is null when the items key is missing.
 */
using Newtonsoft.Json;
using GisGkhHttp.Model.OrgSearchResult;

namespace GisGkhHttp.Model.OrgSearch
{
    public class OrgSearchResult
    {
        [JsonProperty("items")]
        public OrganizationSearchResult[] Items { get; set; }
    }
}
