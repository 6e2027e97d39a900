/*
 * Maps one JSON reference entry of codes and names onto properties, bound through JsonProperty by
 * their keys for Newtonsoft.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class OlsonTZ
    {
        /// <summary>
        /// Actual is a plain bool, so a JSON null for this key makes deserialization fail, while a
        /// missing key leaves it false.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("olsonCode")]
        public string OlsonCode { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("russianName")]
        public string RussianName { get; set; }

        [JsonProperty("utcCode")]
        public string UtcCode { get; set; }
    }
}
