/*
 * Holds a portal dictionary entry for an additional service type, with Newtonsoft.Json binding
 * each property to the camelCase key in its attribute. The unit of measure is nested one level
 * down through DimensionsUnit.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class AdditionalServiceType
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

        [JsonProperty("additionalServiceTypeName")]
        public string AdditionalServiceTypeName { get; set; }

        [JsonProperty("dimensionsUnit")]
        public DimensionsUnit DimensionsUnit { get; set; }

        /// <summary>
        /// This is nullable here, so a JSON null reads as null. AdditionalServiceDebt binds the
        /// same key to a plain bool.
        /// </summary>
        [JsonProperty("hasChildren")]
        public bool? HasChildren { get; set; }

        [JsonProperty("childDimensionUnits")]
        public object ChildDimensionUnits { get; set; }

    }
}
