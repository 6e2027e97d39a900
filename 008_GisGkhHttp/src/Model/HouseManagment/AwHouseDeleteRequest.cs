/*
 * A two-key JSON body that pairs an agreement guid with a house guid; neither property sets a null
 * rule, so nulls follow the serializer settings.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class AwHouseDeleteRequest
    {
        [JsonProperty("agreementGuid")]
        public string AgreementGuid { get; set; }

        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }
    }
}
