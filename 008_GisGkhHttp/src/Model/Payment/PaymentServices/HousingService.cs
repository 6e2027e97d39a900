/*
 * Models a dictionary entry for a housing service, with names, codes and its unit, read by
 * Newtonsoft.Json from the keys in the attributes. The unit sits directly on the service, with no
 * DimensionsUnit layer between them.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class HousingService
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual")]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("housingServiceName")]
        public string HousingServiceName { get; set; }

        /// <summary>
        /// Both a text unit and a nested DimensionsUnitOkei are carried, and this flag is not
        /// enforced against either one.
        /// </summary>
        [JsonProperty("isOkeiUnit")]
        public bool? IsOkeiUnit { get; set; }

        [JsonProperty("dimensionsUnitString")]
        public string DimensionsUnitString { get; set; }

        [JsonProperty("dimensionsUnitOkei")]
        public DimensionsUnitOkei DimensionsUnitOkei { get; set; }

        /// <summary>
        /// OldCode is a separate string from Code, and nothing here relates the two.
        /// </summary>
        [JsonProperty("oldCode")]
        public string OldCode { get; set; }

    }
}
