/*
 * Declares the same keys and types as Okei and Okei2 as a type of its own, so values copy between
 * them field by field. Newtonsoft reads it from JSON like the others.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class Okei3
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// RootEntityGuid is object, so it keeps a null or a string token as received.
        /// </summary>
        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        /// <summary>
        /// Actual and HasChildren are plain bools, so a JSON null for either fails deserialization
        /// and a missing key leaves false.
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
