/*
 * Carries the same JSON keys as AnnulmentReason in this namespace. Its nullable lastUpdate and
 * actual read as null when the key is missing or null.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.AgreementData
{
    public class TerminationReason
    {
        [JsonProperty("lastUpdate")]
        public int? LastUpdate { get; set; }
    
        [JsonProperty("actual")]
        public bool? Actual { get; set; }
    
        [JsonProperty("name")]
        public string Name { get; set; }
    
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
