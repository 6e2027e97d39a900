using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    /// <summary>
    /// Portal record for an additional service as it appears inside a debt row. Its fields mirror
    /// AdditionalServiceType but HasChildren is a plain bool here, so a JSON null for it is
    /// skipped and leaves it false.
    /// </summary>
    public class AdditionalServiceDebt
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

        [JsonProperty("additionalServiceName")]
        public string AdditionalServiceName { get; set; }

        /// <summary>
        /// Nested type and unit objects stay null when the portal omits them, so callers must check
        /// before reading into them.
        /// </summary>
        [JsonProperty("additionalServiceType")]
        public AdditionalServiceType AdditionalServiceType { get; set; }

        [JsonProperty("dimensionsUnit")]
        public DimensionsUnit DimensionsUnit { get; set; }

        [JsonProperty("additionalServiceTypeName")]
        public string AdditionalServiceTypeName { get; set; }

        [JsonProperty("hasChildren", NullValueHandling = NullValueHandling.Ignore)]
        public bool HasChildren { get; set; }

        /// <summary>
        /// Kept as object because its shape is not modelled; whatever JSON arrives is held as a raw
        /// token.
        /// </summary>
        [JsonProperty("childDimensionUnits")]
        public object ChildDimensionUnits { get; set; }

    }
}
