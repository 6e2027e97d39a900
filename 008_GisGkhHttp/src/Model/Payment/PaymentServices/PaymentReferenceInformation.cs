/*
 * Holds a document's reference sums plus two lists of PaymentReferenceInformaionItem rows, one for
 * municipal resources and one for main municipal services. The three sums are nullable doubles
 * read from JSON, not derived from the lists.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentReferenceInformation
    {
        [JsonProperty("previousPeriodDebts")]
        public double? PreviousPeriodDebts { get; set; }

        [JsonProperty("beginningPeriodAdvance")]
        public double? BeginningPeriodAdvance { get; set; }

        [JsonProperty("periodPaymentsRegistration")]
        public double? PeriodPaymentsRegistration { get; set; }

        [JsonProperty("municipalResourcePaymentReferenceInformation")]
        public PaymentReferenceInformaionItem[] MunicipalResourcePaymentReferenceInformation { get; set; }

        [JsonProperty("mainMunicipalPaymentReferenceInformation")]
        public PaymentReferenceInformaionItem[] MainMunicipalPaymentReferenceInformation { get; set; }

    }
}
