/*
 * Models one per-period debt entry: a year, a month and an amount, with record identifiers and
 * timestamps. Newtonsoft.Json reads it from the keys in the attributes.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class Debt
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

        [JsonProperty("rowIndex")]
        public string RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public string SheetIndex { get; set; }

        [JsonProperty("periodYear")]
        public int? PeriodYear { get; set; }

        [JsonProperty("periodMonth")]
        public int? PeriodMonth { get; set; }

        /// <summary>
        /// Value is nullable, so a missing amount stays null and is distinct from a debt of 0.
        /// </summary>
        [JsonProperty("value")]
        public double? Value { get; set; }
    }
}
