/*
 * Maps one role entry from JSON. Everything in it is a string except Actual, which a JSON null
 * would fail to fill.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class Role
    {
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

        /// <summary>
        /// OrganizationRoleName and ShortName are separate keys, and neither is derived from the
        /// other here.
        /// </summary>
        [JsonProperty("organizationRoleName")]
        public string OrganizationRoleName { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }
    }
}
