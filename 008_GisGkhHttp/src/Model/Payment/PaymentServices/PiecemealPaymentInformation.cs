/*
 * Holds piecemeal payment details per main municipal service plus TotalWithPiecemealPayment, a
 * nullable double taken from JSON rather than summed here.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PiecemealPaymentInformation
    {
        [JsonProperty("mainMunicipalPiecemealPaymentServiceInformation")]
        public MainMunicipalPiecemealPaymentServiceInformation[] MainMunicipalPiecemealPaymentServiceInformation { get; set; }

        [JsonProperty("totalWithPiecemealPayment")]
        public double? TotalWithPiecemealPayment { get; set; }
    }
}
