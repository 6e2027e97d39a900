/*
 * Json.NET page of work-list search results: a total count and the matching WorkList items.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class WorkListSearchResult
    {
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("items")]
        public WorkList[] Items { get; set; }
    }
}
