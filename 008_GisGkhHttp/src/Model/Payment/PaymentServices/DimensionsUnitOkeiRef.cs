/*
 * Models a short unit reference holding identifiers, a code, timestamps and untyped row and sheet
 * indexes, read by Newtonsoft.Json from the keys in the attributes.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class DimensionsUnitOkeiRef
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Code is the only descriptive field; any names must come from elsewhere.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }

    }
}
