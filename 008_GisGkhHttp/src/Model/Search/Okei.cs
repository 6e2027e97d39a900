/*
 * Maps a reference entry from JSON, used by MunicipalResource under okei. Okei2, Okei3 and
 * PowerOkei declare the same keys and types, so a change here is not carried over to them.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class Okei
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// RootEntityGuid is object, so both a null and a string fit without failing.
        /// </summary>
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
