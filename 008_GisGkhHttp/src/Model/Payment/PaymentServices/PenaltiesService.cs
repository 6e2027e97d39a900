/*
 * Describes the penalty service that a PenaltiesServiceCharge refers to, identified by a string
 * guid and code. Actual is bool?, so an absent key stays null, and both dates are held as strings.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PenaltiesService
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual")]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("chargeType")]
        public string ChargeType { get; set; }
    }
}
