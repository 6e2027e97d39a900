/*
 * Wraps a single code string, serialized under the key "code".
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Votes.Search
{
    public class GeneralMeetingDecisionsType
    {
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
