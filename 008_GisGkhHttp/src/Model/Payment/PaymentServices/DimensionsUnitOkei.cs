/*
 * Models a portal dictionary entry for a unit of measure, holding names, symbols, codes, a parent
 * link and flags. Newtonsoft.Json maps the camelCase keys in the attributes. Every bool and int
 * property is nullable, so absent keys read as null.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class DimensionsUnitOkei
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        /// <summary>
        /// Both Actual and Status are read, and this model keeps no rule between them.
        /// </summary>
        [JsonProperty("actual")]
        public bool? Actual { get; set; }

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

        /// <summary>
        /// HasChildren and ParentGuid are read as sent. Nothing here checks that a parent listed by
        /// ParentGuid reports children.
        /// </summary>
        [JsonProperty("hasChildren")]
        public bool? HasChildren { get; set; }

        [JsonProperty("fromOkei")]
        public bool? FromOkei { get; set; }

        [JsonProperty("removalReason")]
        public string RemovalReason { get; set; }

        /// <summary>
        /// Typed object, so a nested JSON object becomes a JObject and a scalar stays a boxed
        /// value.
        /// </summary>
        [JsonProperty("existingEntry")]
        public object ExistingEntry { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }


        /// <summary>
        /// This is nullable, so it is null when the key is absent.
        /// </summary>
        [JsonProperty("podrazdel")]
        public int? Podrazdel { get; set; }

    }
}
