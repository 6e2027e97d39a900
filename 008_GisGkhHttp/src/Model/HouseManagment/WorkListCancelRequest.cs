/*
 * Json.NET body naming a work list by guid together with a reason text; either field is omitted
 * from the JSON when null.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class WorkListCancelRequest
    {
        [JsonProperty("reason", NullValueHandling = NullValueHandling.Ignore)]
        public string Reason { get; set; }

        [JsonProperty("workListGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string WorkListGuid { get; set; }
    }
}
