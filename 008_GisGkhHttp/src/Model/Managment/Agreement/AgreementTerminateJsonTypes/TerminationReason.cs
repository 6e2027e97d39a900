/*
 * Carries a termination reason as JSON by guid and code, with an optional name.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.AgreementTerminateJsonTypes
{
    public class TerminationReason
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    
        /// <summary>
        /// While Name is null, serialization leaves the name key out entirely instead of writing
        /// null.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public object Name { get; set; }
    
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
