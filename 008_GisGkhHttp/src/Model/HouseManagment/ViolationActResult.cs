/*
 * Wraps a reply listing violation acts, each a ViolationAct as defined alongside the estimation
 * classes, and a request body that carries an estimation item guid.
 */
using GisGkhHttp;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.HouseManagment
{
    public class ViolationActResult
    {
        [JsonProperty("responseTimestamp")]
        public string ResponseTimestamp { get; set; }
                             
        [JsonProperty("sourceType")]
        public object SourceType { get; set; }
                             
        /// <summary>
        /// Left null, not empty, when the key is absent, so callers must null-check before
        /// iterating.
        /// </summary>
        [JsonProperty("actList")]
        public ViolationAct[] ActList { get; set; }
    }

    public class ViolationActRequest
    {
        [JsonProperty("estimationItemGuid")]
        public string EstimationItemGuid { get; set; }
    }
}
