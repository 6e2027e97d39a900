/*
 * Carries bank and recipient payment details for one organisation, deserialized through the
 * JsonProperty names. Identifiers and account numbers are strings, so any leading zeros in the
 * JSON text are kept, where a numeric type would drop them. Fields for the factual payment
 * receiver sit beside the organisation's own identifiers. The budget-related ones are object-typed
 * and accept whatever JSON shape arrives.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentInformation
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

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("bankName")]
        public string BankName { get; set; }

        [JsonProperty("bik")]
        public string Bik { get; set; }

        [JsonProperty("inn")]
        public string Inn { get; set; }

        [JsonProperty("kpp")]
        public string Kpp { get; set; }

        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }

        [JsonProperty("correspondentAccountNumber")]
        public string CorrespondentAccountNumber { get; set; }

        [JsonProperty("operatingAccountNumber")]
        public string OperatingAccountNumber { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// CloseDate is held as text, so comparing it with other dates requires the caller to parse
        /// it first.
        /// </summary>
        [JsonProperty("closeDate")]
        public string CloseDate { get; set; }

        [JsonProperty("factualPaymentReceiverName")]
        public string FactualPaymentReceiverName { get; set; }

        [JsonProperty("factualPaymentReceiverInn")]
        public string FactualPaymentReceiverInn { get; set; }

        [JsonProperty("factualPaymentReceiverKpp")]
        public string FactualPaymentReceiverKpp { get; set; }

        /// <summary>
        /// RowIndex and SheetIndex are object, so a JSON integer arrives as a boxed long, a
        /// fractional number as a boxed double, and null stays null.
        /// </summary>
        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }

        [JsonProperty("factualPaymentReceiverKbk")]
        public object FactualPaymentReceiverKbk { get; set; }

        [JsonProperty("factualPaymentReceiverOktmo")]
        public object FactualPaymentReceiverOktmo { get; set; }

        [JsonProperty("factualPaymentReceiverAccountNumberBudgetary")]
        public object FactualPaymentReceiverAccountNumberBudgetary { get; set; }

        [JsonProperty("sumByRequisites")]
        public object SumByRequisites { get; set; }

        [JsonProperty("accountDetailVersionGuid")]
        public object AccountDetailVersionGuid { get; set; }

        /// <summary>
        /// CapitalRepair is a nullable bool, so null marks an absent flag and stays distinct from
        /// an explicit false.
        /// </summary>
        [JsonProperty("capitalRepair")]
        public bool? CapitalRepair { get; set; }
    }
}
