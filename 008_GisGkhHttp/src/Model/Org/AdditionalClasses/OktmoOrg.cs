/*
 * Maps one JSON node of a code hierarchy onto properties by the keys named in JsonProperty, for
 * reading with Newtonsoft. Parent leads to a ParentOrg with the same keys and its own Parent, so
 * ancestors arrive as nested objects. The chain ends where a parent is null or absent.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Org.AdditionalClasses
{
    public class OktmoOrg
    {
        /// <summary>
        /// The value-typed properties are nullable, so a JSON null here deserializes to null
        /// instead of throwing.
        /// </summary>
        [JsonProperty("actual")]
        public bool? Actual { get; set; }

        /// <summary>
        /// Object-typed properties keep whatever token arrives, such as a string, a number or a
        /// nested JObject, without conversion.
        /// </summary>
        [JsonProperty("additionalData")]
        public object AdditionalData { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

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
