/*
 * Pairs a Work item with its payment amount. Guid and LastUpdate are left out of serialized JSON
 * while they are null.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.Payment
{
    public class ManagementWorkPaymentInfo
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdate { get; set; }

        [JsonProperty("work")]
        public Work Work { get; set; }

        /// <summary>
        /// The amount stays a string, so it is passed on as text without numeric conversion.
        /// </summary>
        [JsonProperty("paymentAmount")]
        public string PaymentAmount { get; set; }
    }
}
