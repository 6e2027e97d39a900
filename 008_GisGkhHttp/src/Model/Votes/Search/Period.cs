/*
 * Date range kept as two strings, with no parsing or checks applied.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Votes.Search
{
    public class Period
    {
        [JsonProperty("beginDate")]
        public string BeginDate { get; set; }

        [JsonProperty("endDate")]
        public string EndDate { get; set; }
    }
}
