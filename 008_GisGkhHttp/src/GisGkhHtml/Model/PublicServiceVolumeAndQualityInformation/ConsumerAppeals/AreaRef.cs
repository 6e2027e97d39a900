/*
 * Area reference with an update stamp and an actual flag. When the JSON lacks them, they stay 0
 * and false.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class AreaRef
    {
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }
    }
}
