/*
 * Payment document shapes: a document with its notification links, an item that groups documents
 * under an account with a status and total payable, and a result holding the items with a total
 * count.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment
{
    public class PaymentDocument
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("paymentDocumentNumber", NullValueHandling = NullValueHandling.Ignore)] public string PaymentDocumentNumber { get; set; }
        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Ignore)] public string AccountNumber { get; set; }
        /// <summary>
        /// Always written, even as null; AcquiringDataHelper reads these guids to map each
        /// notification back to its documents.
        /// </summary>
        [JsonProperty("notificationOfOrderExecutionGuids")] public string[] NotificationOfOrderExecutionGuids { get; set; }
        [JsonProperty("paymentDocumentId", NullValueHandling = NullValueHandling.Ignore)] public string PaymentDocumentId { get; set; }
        /// <summary>
        /// Month and year are separate nullable ints, omitted from the JSON when null.
        /// </summary>
        [JsonProperty("month", NullValueHandling = NullValueHandling.Ignore)] public int? Month { get; set; }
        [JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)] public int? Year { get; set; }
    }

    public class PaymentItem
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("paymentDocumentNumber", NullValueHandling = NullValueHandling.Ignore)] public string PaymentDocumentNumber { get; set; }
        [JsonProperty("accountNumber", NullValueHandling = NullValueHandling.Ignore)] public string AccountNumber { get; set; }
        [JsonProperty("accountGuid", NullValueHandling = NullValueHandling.Ignore)] public string AccountGuid { get; set; }
        /// <summary>
        /// Status is a plain string here, not the NsiStatus enum that the dictionary shapes use.
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)] public string Status { get; set; }
        [JsonProperty("totalPayable", NullValueHandling = NullValueHandling.Ignore)] public double? TotalPayable { get; set; }
        [JsonProperty("paymentDocuments", NullValueHandling = NullValueHandling.Ignore)] public PaymentDocument[] PaymentDocuments { get; set; }
    }

    public class PaymentDocumentResult
    {
        [JsonProperty("items")] public PaymentItem[] PaymentItems { get; set; }
        /// <summary>
        /// A plain int, zero when the response has no total; nothing here checks it against the
        /// length of the items array.
        /// </summary>
        [JsonProperty("total")] public int Total { get; set; }
    }
}
