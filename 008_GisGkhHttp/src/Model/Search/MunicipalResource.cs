/*
 * Maps a resource entry from JSON that is nested in MunicipalService, with an Okei object under
 * okei.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class MunicipalResource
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
        
        [JsonProperty("municipalResourceName")]
        public string MunicipalResourceName { get; set; }
        
        [JsonProperty("shortName")]
        public string ShortName { get; set; }
        
        /// <summary>
        /// CanLinkWithDevice and Actual are plain bools, so a JSON null for either fails
        /// deserialization.
        /// </summary>
        [JsonProperty("canLinkWithDevice")]
        public bool CanLinkWithDevice { get; set; }
        
        [JsonProperty("okei")]
        public Okei Okei { get; set; }
        
        /// <summary>
        /// SortOrder is a string, so ordering by it compares text: "10" sorts before "9" unless it
        /// is converted first.
        /// </summary>
        [JsonProperty("sortOrder")]
        public string SortOrder { get; set; }
    }
}
