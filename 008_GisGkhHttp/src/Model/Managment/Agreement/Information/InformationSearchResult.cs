/*
 * Wraps the elementList array of InformationData and the total key of a search response.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.Information
{
    public class InformationSearchResult
    {
        [JsonProperty("elementList")]
        public InformationData[] ElementList { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }
    }
}
