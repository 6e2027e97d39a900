/*
 * Refers to a municipal resource by its guid string and nothing else.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class MunicipalResource
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}
