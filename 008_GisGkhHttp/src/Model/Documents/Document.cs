/*
 * Holds one payment document as a JSON object, with property names fixed by JsonProperty
 * attributes. The class is internal, so only this assembly builds or reads it. Nested charges,
 * receiver, piecemeal, recalculation and reference information are typed objects, while several
 * scalar fields are left as object.
 */
using Newtonsoft.Json;
using GisGkhHttp.Model.Payment.PaymentServices;

namespace GisGkhHttp.Model.Documents
{
    internal class Document
    {
        public Document() { }

        [JsonProperty("paymentDocumentGuid")]
        public string PaymentDocumentGuid { get; set; }
        /// <summary>
        /// The number is typed object, so Json.NET keeps a string or a number as it arrives, with
        /// no conversion.
        /// </summary>
        [JsonProperty("paymentDocumentNumber")]
        public object PaymentDocumentNumber { get; set; }
        [JsonProperty("paymentServiceCharges")]
        public PaymentServiceCharges PaymentServiceCharges { get; set; }
        [JsonProperty("receiver")]
        public Receiver Receiver { get; set; }
        [JsonProperty("totalSquare")]
        public double? TotalSquare { get; set; }
        [JsonProperty("residentialSquare")]
        public object ResidentialSquare { get; set; }
        [JsonProperty("heatedSquare")]
        public object HeatedSquare { get; set; }
        [JsonProperty("livingCount")]
        public object LivingCount { get; set; }
        [JsonProperty("paymentInformation")]
        public object PaymentInformation { get; set; }
        [JsonProperty("paymentInformationGuid")]
        public string PaymentInformationGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }
        [JsonProperty("piecemealPaymentInformation")]
        public PiecemealPaymentInformation PiecemealPaymentInformation { get; set; }
        [JsonProperty("paymentRecalculationInformation")]
        public PaymentRecalculationInformation PaymentRecalculationInformation { get; set; }
        [JsonProperty("paymentReferenceInformation")]
        public PaymentReferenceInformation PaymentReferenceInformation { get; set; }
        /// <summary>
        /// These attributes set no NullValueHandling, so an unset flag follows the serializer's
        /// default. In Json.NET that default writes null.
        /// </summary>
        [JsonProperty("skipSumTotalValidation")]
        public bool? SkipSumTotalValidation { get; set; }
        [JsonProperty("skipMunicipalResourceTariffValidation")]
        public bool? SkipMunicipalResourceTariffValidation { get; set; }
        /// <summary>
        /// The period fields are nullable ints, so an absent period reads as null instead of 0.
        /// </summary>
        [JsonProperty("periodYear")]
        public int? PeriodYear { get; set; }
        [JsonProperty("periodMonth")]
        public int? PeriodMonth { get; set; }
        [JsonProperty("accountGuid")]
        public string AccountGuid { get; set; }
    }
}
