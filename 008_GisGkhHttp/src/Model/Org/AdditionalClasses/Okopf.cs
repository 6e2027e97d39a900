/*
 * Deserialization target for the okopf entry that OrgDetails carries. Each property is bound to
 * its JsonProperty key by Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class Okopf
    {
        [JsonProperty("actual")]
        public bool Actual { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }
        [JsonProperty("guid")]
        public string Guid { get; set; }
        /// <summary>
        /// HasChildren and Level are value types, so a missing key reads as false or 0 and cannot
        /// be told apart from an explicit false or 0.
        /// </summary>
        [JsonProperty("hasChildren")]
        public bool HasChildren { get; set; }
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }
        [JsonProperty("level")]
        public int Level { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("parent")]
        public ParentOrg Parent { get; set; }
        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }
        /// <summary>
        /// Status, UtvDate and VvedDate are typed object and accept any token or null.
        /// </summary>
        [JsonProperty("status")]
        public object Status { get; set; }
        [JsonProperty("utvDate")]
        public object UtvDate { get; set; }
        [JsonProperty("vvedDate")]
        public object VvedDate { get; set; }
    }
}
