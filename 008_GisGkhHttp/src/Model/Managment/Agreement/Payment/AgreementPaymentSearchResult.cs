/*
 * Wraps the items array of AgreementPaymentData and the totalCount from a payment agreement search
 * response.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.Payment
{
    public class AgreementPaymentSearchResult
    {
        [JsonProperty("items")]
        public AgreementPaymentData[] Items { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }
}
