/*
 * One base reading entry, holding a guid, a municipal resource and the first reading value as a
 * string.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class BaseMeteringList
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("municipalResource")]
        public MunicipalResource2 MunicipalResource { get; set; }

        [JsonProperty("metering1")]
        public string Metering1 { get; set; }

        /// <summary>
        /// The second and third values are optional and left out of the JSON when null.
        /// </summary>
        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)]
        public string Metering2 { get; set; }

        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)]
        public string Metering3 { get; set; }
    }
}
