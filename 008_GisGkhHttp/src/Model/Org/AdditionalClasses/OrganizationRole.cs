/*
 * Maps a JSON record that nests a Role and a RegionOrg, with the dates and Status kept as the
 * strings received.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class OrganizationRole
    {
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        /// <summary>
        /// Each reason element is kept as its raw token. A JSON null leaves the array null, not
        /// empty.
        /// </summary>
        [JsonProperty("reasons")]
        public object[] Reasons { get; set; }

        [JsonProperty("region")]
        public RegionOrg Region { get; set; }

        [JsonProperty("role")]
        public Role Role { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

    }
}
