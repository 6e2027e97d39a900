/*
 * Models a unit of measure entry, read by Newtonsoft.Json from the keys in the attributes. It
 * carries a text unit and a nested DimensionsUnitOkei.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class DimensionsUnit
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
        /// This flag is not tied in code to which of DimensionsUnitString or DimensionsUnitOkei is
        /// filled, so callers must check both for null.
        /// </summary>
        [JsonProperty("isOkeiUnit")]
        public bool? IsOkeiUnit { get; set; }

        [JsonProperty("dimensionsUnitString")]
        public string DimensionsUnitString { get; set; }

        [JsonProperty("dimensionsUnitOkei")]
        public DimensionsUnitOkei DimensionsUnitOkei { get; set; }


    }
}
