/*
 * Settlement reference with a nullable update stamp and actual flag, both omitted when null.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class SettlementRef
    {
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int? LastUpdate { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
    }
}
