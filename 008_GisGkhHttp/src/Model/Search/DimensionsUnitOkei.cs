/*
 * Maps the entry nested in HousingServiceChild under dimensionsUnitOkei. It has the same keys as
 * Okei but types the two international names as object.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class DimensionsUnitOkei
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        /// <summary>
        /// Actual and HasChildren are plain bools, so a JSON null for either fails deserialization.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("nationalSymbolName")]
        public string NationalSymbolName { get; set; }

        /// <summary>
        /// InternationalSymbolName and InternationalCodeName take any token, so a null or
        /// non-string value is kept instead of failing.
        /// </summary>
        [JsonProperty("internationalSymbolName")]
        public object InternationalSymbolName { get; set; }

        [JsonProperty("nationalCodeName")]
        public string NationalCodeName { get; set; }

        [JsonProperty("internationalCodeName")]
        public object InternationalCodeName { get; set; }

        [JsonProperty("hasChildren")]
        public bool HasChildren { get; set; }
    }
}
