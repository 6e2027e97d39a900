/*
 * Maps a service entry from JSON that nests its MunicipalResource and two further objects: Okei2
 * under okei and PowerOkei under powerOkei.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class MunicipalService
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
        
        [JsonProperty("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// SortOrder is text, so sorting on it as it stands puts "10" before "9".
        /// </summary>
        [JsonProperty("sortOrder")]
        public string SortOrder { get; set; }
        
        [JsonProperty("municipalResource")]
        public MunicipalResource MunicipalResource { get; set; }
        
        [JsonProperty("okei")]
        public Okei2 Okei { get; set; }
        
        [JsonProperty("powerOkei")]
        public PowerOkei PowerOkei { get; set; }
        
        /// <summary>
        /// HasChildren is object here, unlike the bools in the nested types, so it may hold a bool,
        /// a null or another token.
        /// </summary>
        [JsonProperty("hasChildren")]
        public object HasChildren { get; set; }
    }
}
