/*
 * JSON shapes for payment-bill lookups. A request names an organization guid, and the result lists
 * payment accounts, each with a guid, a bank code and an operating account number.
 * AccountServicesResult separately reports two integer counts of canceled accounts.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Search
{
    public class AccountServicesResult
    {
        /// <summary>
        /// The counts are ints, so they read as 0 when the keys are absent.
        /// </summary>
        [JsonProperty("canceledAccountsCount")] public int CanceledAccountsCount { get; set; }
        [JsonProperty("accountsInCanceledMunicipalServicesCount")] public int AccountsInCanceledMunicipalServicesCount { get; set; }
    }

    public class PaymentBillsRequest
    {
        [JsonProperty("organizationGuid")] public string OrganizationGuid { get; set; }
    }

    public class PaymentAccount
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("bik")] public string Bik { get; set; }
        [JsonProperty("operatingAccountNumber")] public string OperatingAccountNumber { get; set; }
    }

    public class PaymentBillsResult
    {
        [JsonProperty("items")] public PaymentAccount[] Items { get; set; }
    }
}
