/*
 * Describes one housing-service debt row as JSON, mapped by Newtonsoft.Json through the
 * JsonProperty names rather than the C# property names. Nested values such as the debts array, the
 * service and the payment receiver are deserialized recursively into their own types.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Payment.Enums;

namespace GisGkhHttp.Model.Payment.PaymentServices {

    public class HousingServiceDebt {
        [JsonProperty("guid")] public string Guid { get; set; }

        [JsonProperty("rootGuid")] public string RootGuid { get; set; }

        /// <summary>
        /// Nullable, so a missing or null lastUpdateUnixTime leaves null instead of 0; check
        /// HasValue before converting it.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")] public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")] public string CreateDate { get; set; }

        [JsonProperty("rowIndex")] public string RowIndex { get; set; }

        [JsonProperty("sheetIndex")] public string SheetIndex { get; set; }

        [JsonProperty("debts")] public Debt[] Debts { get; set; }

        /// <summary>
        /// Null when the JSON omits total or sends null, which is distinct from a real zero
        /// balance.
        /// </summary>
        [JsonProperty("total")] public double? Total { get; set; }

        [JsonProperty("organizationGuid")] public string OrganizationGuid { get; set; }

        [JsonProperty("organizationRootGuid")] public string OrganizationRootGuid { get; set; }

        [JsonProperty("service")] public HousingService Service { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET stores whatever token arrives (a JObject for a JSON object)
        /// and callers must inspect it at runtime.
        /// </summary>
        [JsonProperty("organization")] public object Organization { get; set; }

        [JsonProperty("paymentReceiverDTO")] public PaymentReceiverDTO PaymentReceiverDTO { get; set; }
    }
}
