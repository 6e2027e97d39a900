/*
 * Groups a payment document's debts into four typed arrays, one per service category, plus a
 * Total. Total is read from JSON and is not computed from the arrays.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentDocumentServiceDebts
    {
        [JsonProperty("housingServiceDebts")]
        public HousingServiceDebt[] HousingServiceDebts { get; set; }

        [JsonProperty("mainMunicipalServiceDebts")]
        public MainMunicipalServiceDebt[] MainMunicipalServiceDebts { get; set; }

        [JsonProperty("additionalServiceTypeDebts")]
        public AdditionalServiceTypeDebt[] AdditionalServiceTypeDebts { get; set; }

        [JsonProperty("municipalResourceDebts")]
        public MunicipalResourceDebt[] MunicipalResourceDebts { get; set; }

        [JsonProperty("total")]
        public double? Total { get; set; }
    }
}
