/*
 * Keeps only the lastUpdate and actual fields of a house's type.
 */
using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork.Houses
{
    public class AwHousesHouseType
    {
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }
    }
}
