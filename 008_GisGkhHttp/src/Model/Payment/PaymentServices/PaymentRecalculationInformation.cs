/*
 * Holds the recalculation details of a payment document. Only the main municipal list is strongly
 * typed. The other three lists are object arrays whose JSON objects arrive as JObject instances
 * and must be read by hand.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentRecalculationInformation
    {
        [JsonProperty("mainMunicipalRecalculationPaymentServiceInformation")]
        public MainMunicipalRecalculationPaymentServiceInformation[] MainMunicipalRecalculationPaymentServiceInformation { get; set; }
    
        [JsonProperty("municipalResourcePaymentDocumentRecalculation")]
        public object[] MunicipalResourcePaymentDocumentRecalculation { get; set; }

        [JsonProperty("housingServicePaymentDocumentRecalculation")]
        public object[] HousingServicePaymentDocumentRecalculation { get; set; }

        [JsonProperty("additionalServicePaymentDocumentRecalculation")]
        public object[] AdditionalServicePaymentDocumentRecalculation { get; set; }
    }
}
