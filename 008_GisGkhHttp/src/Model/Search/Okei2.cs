/*
 * Maps the entry MunicipalService reads under okei, with the same keys and types as Okei. The two
 * are separate types, so one cannot be assigned to the other without copying fields.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class Okei2
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// RootEntityGuid is the only object-typed property here and accepts any token, null
        /// included.
        /// </summary>
        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        /// <summary>
        /// Actual and HasChildren cannot hold null, so a JSON null for either fails
        /// deserialization.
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
