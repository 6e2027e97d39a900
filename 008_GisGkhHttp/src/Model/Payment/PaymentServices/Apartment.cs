/*
 * Models an apartment as the portal nests it inside a share record. Newtonsoft.Json maps the keys
 * in the attributes, and the category is a nested ApartmentCategory.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class Apartment
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// RootGuid, the timestamps and the indexes are typed object, so each holds the raw JSON
        /// value or null, and callers must cast them.
        /// </summary>
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("apartmentUid")]
        public string ApartmentUid { get; set; }

        [JsonProperty("flatNumber")]
        public string FlatNumber { get; set; }

        [JsonProperty("apartmentCategory")]
        public ApartmentCategory ApartmentCategory { get; set; }

        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }

    }
}
