/*
 * Builds the address part of a device search request, made of region, city and street codes, a
 * house identifier and a flag for historical addresses. None of the members ignore nulls, so any
 * unset code is sent as an explicit null.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Device.DeviceCustomSearchRequestJsonTypes
{
    public class AddressFias
    {
        [JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        [JsonProperty("cityCode")]
        public string CityCode { get; set; }

        [JsonProperty("streetCode")]
        public string StreetCode { get; set; }

        [JsonProperty("fiasHouse")]
        public FiasHouse FiasHouse { get; set; }

        /// <summary>
        /// A non-nullable bool, so it is always serialized, as false unless set.
        /// </summary>
        [JsonProperty("searchHistoryAddresses")]
        public bool SearchHistoryAddresses { get; set; }
    }

    public class FiasHouse
    {
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }
    }
}
