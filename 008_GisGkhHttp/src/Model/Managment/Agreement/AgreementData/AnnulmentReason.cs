/*
 * Binds an annulment reason reference from JSON, with code, guid and name kept as strings.
 * LastUpdate and Actual are nullable, so a missing or null key yields null rather than 0 or false.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.AgreementData
{
    public class AnnulmentReason
    {
        [JsonProperty("lastUpdate")]
        public int? LastUpdate { get; set; }
    
        [JsonProperty("actual")]
        public bool? Actual { get; set; }
    
        [JsonProperty("code")]
        public string Code { get; set; }
    
        [JsonProperty("guid")]
        public string Guid { get; set; }
    
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
