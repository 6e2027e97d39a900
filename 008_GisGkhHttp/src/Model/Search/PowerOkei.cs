/*
 * Maps the entry MunicipalService reads under powerOkei. It has the same keys and types as Okei,
 * Okei2 and Okei3 but is kept as its own type.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class PowerOkei
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// RootEntityGuid is object and takes any token as it is.
        /// </summary>
        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        /// <summary>
        /// Actual and HasChildren are plain bools: a JSON null fails deserialization, and a missing
        /// key leaves false.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// LastUpdateDate and CreateDate are strings, so any date parsing is left to the reader.
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }
        
        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("nationalSymbolName")]
        public string NationalSymbolName { get; set; }
        
        [JsonProperty("internationalSymbolName")]
        public string InternationalSymbolName { get; set; }
        
        [JsonProperty("nationalCodeName")]
        public string NationalCodeName { get; set; }
        
        [JsonProperty("internationalCodeName")]
        public string InternationalCodeName { get; set; }
        
        [JsonProperty("hasChildren")]
        public bool HasChildren { get; set; }
    }
}
