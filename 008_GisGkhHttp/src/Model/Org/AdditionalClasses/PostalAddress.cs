/*
 * Groups the parts of a postal address read from JSON: typed City, House, Region and Street
 * objects, plus FormattedAddress as one ready string.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class PostalAddress
    {
        /// <summary>
        /// AdditionalInfo, Area and Settlement are object-typed and take any token as it is,
        /// including null.
        /// </summary>
        [JsonProperty("additionalInfo")]
        public object AdditionalInfo { get; set; }

        [JsonProperty("area")]
        public object Area { get; set; }

        [JsonProperty("city")]
        public CityOrg City { get; set; }

        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }

        [JsonProperty("house")]
        public HouseOrg House { get; set; }

        [JsonProperty("region")]
        public RegionOrg Region { get; set; }

        [JsonProperty("settlement")]
        public object Settlement { get; set; }

        [JsonProperty("street")]
        public StreetOrg Street { get; set; }
    }
}
