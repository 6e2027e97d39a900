/*
 * Collects a payment document's charges by category into five typed arrays plus totals. The totals
 * are stored as received and never recomputed from the arrays, so they can disagree with the
 * arrays if either side is changed in code.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PaymentServiceCharges
    {
        [JsonProperty("housingServiceCharges")]
        public HousingServiceCharge[] HousingServiceCharges { get; set; }

        [JsonProperty("mainMunicipalServiceCharges")]
        public MainMunicipalServiceCharge[] MainMunicipalServiceCharges { get; set; }

        [JsonProperty("additionalServiceTypeCharges")]
        public AdditionalServiceTypeCharge[] AdditionalServiceTypeCharges { get; set; }

        [JsonProperty("penaltiesServiceCharges")]
        public PenaltiesServiceCharge[] PenaltiesServiceCharges { get; set; }

        [JsonProperty("municipalResourceCharges")]
        public MunicipalResourceCharge[] MunicipalResourceCharges { get; set; }

        [JsonProperty("total")]
        public double? Total { get; set; }

        [JsonProperty("individualConsumptionTotal")]
        public double? IndividualConsumptionTotal { get; set; }

        [JsonProperty("houseOverallNeedsTotal")]
        public double? HouseOverallNeedsTotal { get; set; }

        /// <summary>
        /// Both capital-repair flags are nullable bools, and null means the key was absent. Callers
        /// must decide explicitly whether to treat null as false.
        /// </summary>
        [JsonProperty("containsCapitalRepairHousingService")]
        public bool? ContainsCapitalRepairHousingService { get; set; }

        [JsonProperty("containsNotOnlyCapitalRepairHousingService")]
        public bool? ContainsNotOnlyCapitalRepairHousingService { get; set; }
    }
}
