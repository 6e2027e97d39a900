/*
 * Models one debt row for an additional service: a list of per-period debt entries, a total, and
 * the service as AdditionalServiceDebt. Newtonsoft.Json fills it from the keys in the attributes.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class AdditionalServiceTypeDebt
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
        /// RowIndex and SheetIndex are strings here, while the charge rows type them as object.
        /// </summary>
        [JsonProperty("rowIndex")]
        public string RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public string SheetIndex { get; set; }

        /// <summary>
        /// This is null when the key is absent or null, and an empty array for [].
        /// </summary>
        [JsonProperty("debts")]
        public Debt[] Debts { get; set; }

        /// <summary>
        /// Total is read as sent. For example, two Debt entries of 100.5 and 50 do not set it to
        /// 150.5, because nothing here sums Debts.
        /// </summary>
        [JsonProperty("total")]
        public double? Total { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("organizationRootGuid")]
        public string OrganizationRootGuid { get; set; }

        [JsonProperty("service")]
        public AdditionalServiceDebt Service { get; set; }

        [JsonProperty("organization")]
        public object Organization { get; set; }

        [JsonProperty("paymentReceiverDTO")]
        public PaymentReceiverDTO PaymentReceiverDTO { get; set; }

        [JsonProperty("duplicateIndex")]
        public object DuplicateIndex { get; set; }

    }
}
