/*
 * Search request for payment documents by account number and type plus an accounting period whose
 * month and year are sent as strings; only the search mode is left out of the JSON when null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment
{
    public class PaymentDocumentRequest
    {
        [JsonProperty("accountNumber")] public string AccountNumber { get; set; }
        [JsonProperty("accountType")] public string AccountType { get; set; }
        [JsonProperty("paymentDocumentSearchMode", NullValueHandling = NullValueHandling.Ignore)] public string PaymentDocumentSearchMode { get; set; }
        [JsonProperty("organizationAccountPeriodMonth")] public string OrganizationAccountPeriodMonth { get; set; }
        [JsonProperty("organizationAccountPeriodYear")] public string OrganizationAccountPeriodYear { get; set; }
        [JsonProperty("sortCriteria")] public SortCriteria SortCriteria { get; set; }
    }
}
