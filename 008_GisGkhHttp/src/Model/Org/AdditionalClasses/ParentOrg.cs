/*
 * Mirrors the key set of OktmoOrg and refers to itself through Parent, so Newtonsoft reads an
 * ancestor chain of any depth as nested instances. Nothing here detects a repeated guid; the depth
 * is set only by how deep the JSON nests.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class ParentOrg
    {
        [JsonProperty("actual")]
        public bool? Actual { get; set; }

        [JsonProperty("additionalData")]
        public object AdditionalData { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// ControlNumber and Level are nullable ints, so a JSON null arrives as null rather than 0.
        /// </summary>
        [JsonProperty("controlNumber")]
        public int? ControlNumber { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("description")]
        public object Description { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("hasActualChildren")]
        public bool? HasActualChildren { get; set; }

        [JsonProperty("hasChildren")]
        public bool? HasChildren { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("loadAttribute")]
        public object LoadAttribute { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("oldMoscow")]
        public object OldMoscow { get; set; }

        /// <summary>
        /// Each level of the self-reference is a new instance, and the chain stops at the first
        /// level whose parent key is null or missing.
        /// </summary>
        [JsonProperty("parent")]
        public ParentOrg Parent { get; set; }

        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        [JsonProperty("status")]
        public object Status { get; set; }

        [JsonProperty("utvDate")]
        public object UtvDate { get; set; }

        [JsonProperty("vvedDate")]
        public object VvedDate { get; set; }
    }
}
