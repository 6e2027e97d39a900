/*
 * Planning structure element reference with an update stamp and an actual flag. Missing values
 * read as 0 and false.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals
{
    public class PlanningStructureElementRef
    {
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }
    }
}
