/*
 * Holds one entry of a reference directory as Newtonsoft.Json reads it. Each property is bound to
 * the JSON key named in its JsonProperty attribute, so renaming a C# property keeps the mapping
 * but editing an attribute string breaks it. Identity comes as strings (guid, rootEntityGuid,
 * parentGuid), and the last update time is an optional number.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class Okei
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Actual, HasChildren and FromOkei are non-nullable bool. A missing key leaves false, and
        /// an explicit JSON null makes Newtonsoft throw instead of storing null.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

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

        [JsonProperty("fromOkei")]
        public bool FromOkei { get; set; }

        /// <summary>
        /// These keys are typed as object, so they accept any JSON shape: objects and arrays arrive
        /// as JObject or JArray, and scalars arrive as plain boxed values.
        /// </summary>
        [JsonProperty("removalReason")]
        public object RemovalReason { get; set; }

        [JsonProperty("existingEntry")]
        public object ExistingEntry { get; set; }

        [JsonProperty("comment")]
        public object Comment { get; set; }


        [JsonProperty("description")]
        public object Description { get; set; }

        [JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }

        /// <summary>
        /// Podrazdel is a non-nullable int, so an absent key gives 0 and a JSON null fails
        /// deserialization.
        /// </summary>
        [JsonProperty("podrazdel")]
        public int Podrazdel { get; set; }
    }

}
