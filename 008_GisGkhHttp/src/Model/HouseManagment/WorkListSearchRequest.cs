/*
 * Json.NET search body for finding work lists by house and period. AddressSearchCriteria and
 * OrganizationGuid are dropped when null, while houseGuid and period are always written, as null
 * when unset.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class WorkListSearchRequest
    {
        [JsonProperty("addressSearchCriteria", NullValueHandling = NullValueHandling.Ignore)]
        public object AddressSearchCriteria { get; set; }
        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizationGuid { get; set; }
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }
        [JsonProperty("period")]
        public Period Period { get; set; }
    }
}
