/*
 * Payload shapes for acquiring payments: the data read back, the body for recording a payment, and
 * the paid-services summaries. AcquiringDataHelper inverts the notification links carried by each
 * payment document into a lookup from notification guid to document guids. AcquiringData builds
 * that lookup from its own documents.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;

namespace GisGkhHttp.Model.Payment.PaymentAcquiring
{
    public class AcquiringData
    {
        [JsonProperty("notificationsOfOrderExecutions")] public NotificationOfOrderExecution[] NotificationOfOrderExecution { get; set; }
        /// <summary>
        /// Only this array feeds GetNotificationToPaymentDic, and the notification array above is
        /// not consulted; each call builds a new dictionary.
        /// </summary>
        [JsonProperty("paymentDocuments")] public GisGkhHttp.Model.Payment.PaymentDocument[] PaymentDocuments { get; set; }
        /// <summary>Notification guid to the guids of the payment documents it pays.</summary>
        public Dictionary<string, List<string>> GetNotificationToPaymentDic() => AcquiringDataHelper.GetNotificationToPaymentDic(null, PaymentDocuments);
    }

    public class AcquiringInsert
    {
        [JsonProperty("paymentDocumentId")] public string PaymentDocumentId { get; set; }
        [JsonProperty("paymentDate")] [JsonConverter(typeof(DateConverter))] public DateTime? PaymentDate { get; set; }
        /// <summary>
        /// Period fields are dropped from the JSON when null, while Sum is written as null.
        /// </summary>
        [JsonProperty("paymentPeriod", NullValueHandling = NullValueHandling.Ignore)] public int? PaymentPeriod { get; set; }
        [JsonProperty("paymentPeriodMonth", NullValueHandling = NullValueHandling.Ignore)] public int? PaymentPeriodMonth { get; set; }
        [JsonProperty("sum")] public double? Sum { get; set; }
    }

    public class AcknowledgePrepareResult
    {
        [JsonProperty("paymentDocumentReceiptServices")] public PaymentDocumentReceiptService[] PaymentDocumentReceiptServices { get; set; }
    }

    public class PaymentDocumentReceiptService2
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
        [JsonProperty("serviceName", NullValueHandling = NullValueHandling.Ignore)] public string ServiceName { get; set; }
        [JsonProperty("paidSum", NullValueHandling = NullValueHandling.Ignore)] public double? PaidSum { get; set; }
    }

    public class PaymentReceiptServicesData
    {
        [JsonProperty("services")] public PaymentDocumentReceiptService2[] Services { get; set; }
        [JsonProperty("totalPaidSum")] public double? TotalPaidSum { get; set; }
    }

    public static class AcquiringDataHelper
    {
        /// <summary>Adds to dic (made when null) the payment documents of each notification.</summary>
        public static Dictionary<string, List<string>> GetNotificationToPaymentDic(Dictionary<string, List<string>> dic, GisGkhHttp.Model.Payment.PaymentDocument[] documents)
        {
            // A dictionary that is passed in is filled in place and returned, so repeated calls
            // merge documents from several batches into one map.
            dic = dic ?? new Dictionary<string, List<string>>();
            // Null documents and null guid arrays are skipped, so null input yields an empty
            // dictionary.
            foreach (var document in documents ?? new GisGkhHttp.Model.Payment.PaymentDocument[0])
                foreach (var notification in document.NotificationOfOrderExecutionGuids ?? new string[0])
                {
                    if (!dic.TryGetValue(notification, out var list)) dic[notification] = list = new List<string>();
                    // Example: D1 lists N1 twice and D2 lists N1 once, so N1 maps to [D1, D2] in
                    // document order; a null guid in an array makes TryGetValue throw
                    // ArgumentNullException.
                    if (!list.Contains(document.Guid)) list.Add(document.Guid);
                }
            return dic;
        }
    }
}
