/*
 * Maps the details of one housing service from JSON. It holds a nested DimensionsUnitOkei object
 * beside an untyped DimensionsUnitString and an IsOkeiUnit flag. Nothing here ties the flag to
 * which of the two is set.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class HousingServiceChild
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }
        
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("housingServiceName")]
        public string HousingServiceName { get; set; }

        /// <summary>
        /// IsOkeiUnit is a plain bool, so a JSON null fails deserialization and a missing key
        /// leaves false.
        /// </summary>
        [JsonProperty("isOkeiUnit")]
        public bool IsOkeiUnit { get; set; }

        [JsonProperty("dimensionsUnitString")]
        public object DimensionsUnitString { get; set; }

        [JsonProperty("dimensionsUnitOkei")]
        public DimensionsUnitOkei DimensionsUnitOkei { get; set; }

        [JsonProperty("oldCode")]
        public object OldCode { get; set; }
    }
}
