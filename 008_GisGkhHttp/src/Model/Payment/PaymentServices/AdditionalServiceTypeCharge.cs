/*
 * Models one charge row for an additional service in a billing period, read by Newtonsoft.Json
 * from the keys named in the attributes. Every numeric and flag property is nullable, so a missing
 * or null field stays null rather than turning into 0 or false. The service and its units arrive
 * as nested objects. Fields typed object take whatever JSON token is sent, with no fixed shape.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{

    public class AdditionalServiceTypeCharge
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("quantity")]
        public double? Quantity { get; set; }

        [JsonProperty("dimensionsUnitString")]
        public string DimensionsUnitString { get; set; }

        [JsonProperty("individualConsumption")]
        public double? IndividualConsumption { get; set; }

        [JsonProperty("houseOverallNeeds")]
        public double? HouseOverallNeeds { get; set; }

        [JsonProperty("tariff")]
        public double? Tariff { get; set; }

        [JsonProperty("individualConsumptionPayment")]
        public double? IndividualConsumptionPayment { get; set; }

        [JsonProperty("houseOverallNeedsTotalPayment")]
        public double? HouseOverallNeedsTotalPayment { get; set; }

        [JsonProperty("charged")]
        public double? Charged { get; set; }

        [JsonProperty("adjustment")]
        public double? Adjustment { get; set; }

        [JsonProperty("grant")]
        public double? Grant { get; set; }

        /// <summary>
        /// Total, Charged, Adjustment and Grant are read independently. Nothing here derives Total
        /// from the others, so a comparison sees exactly the numbers the portal sent.
        /// </summary>
        [JsonProperty("total")]
        public double? Total { get; set; }

        [JsonProperty("individualConsumptionTotal")]
        public double? IndividualConsumptionTotal { get; set; }

        [JsonProperty("houseOverallNeedsTotal")]
        public double? HouseOverallNeedsTotal { get; set; }

        [JsonProperty("isServiceRSOProvided")]
        public bool? IsServiceRSOProvided { get; set; }

        [JsonProperty("isServiceTKOProvided")]
        public bool? IsServiceTKOProvided { get; set; }

        [JsonProperty("calculationProcedure")]
        public string CalculationProcedure { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("organizationRootGuid")]
        public string OrganizationRootGuid { get; set; }

        [JsonProperty("paymentRate")]
        public double? PaymentRate { get; set; }

        [JsonProperty("overpaymentAmount")]
        public double? OverpaymentAmount { get; set; }

        [JsonProperty("chargeCause")]
        public string ChargeCause { get; set; }

        /// <summary>
        /// A unit can also arrive inside Service through DimensionsUnit. The same unit may then be
        /// present at two depths, and this model does not reconcile them.
        /// </summary>
        [JsonProperty("dimensionsUnitOkei")]
        public DimensionsUnitOkei DimensionsUnitOkei { get; set; }

        /// <summary>
        /// The C# name Service differs from the JSON key additionalServiceType.
        /// HousingServiceCharge uses the name Service for its housingService key.
        /// </summary>
        [JsonProperty("additionalServiceType")]
        public AdditionalServiceType Service { get; set; }

        /// <summary>
        /// Typed object, so Newtonsoft.Json stores a number, string or null as given and a nested
        /// JSON object as a JObject. Callers must check the runtime type before using it.
        /// </summary>
        [JsonProperty("rowIndex")]
        public object RowIndex { get; set; }

        [JsonProperty("sheetIndex")]
        public object SheetIndex { get; set; }

        [JsonProperty("organization")]
        public object Organization { get; set; }

        [JsonProperty("paymentInformationKey")]
        public object PaymentInformationKey { get; set; }

        [JsonProperty("paymentReceiverDTO")]
        public PaymentReceiverDTO PaymentReceiverDTO { get; set; }

        [JsonProperty("paymentRequisiteDTO")]
        public object PaymentRequisiteDTO { get; set; }

        /// <summary>
        /// Year and month of the period are separate nullable ints, and either one may be null on
        /// its own.
        /// </summary>
        [JsonProperty("periodYear")]
        public int? PeriodYear { get; set; }

        [JsonProperty("periodMonth")]
        public int? PeriodMonth { get; set; }

        [JsonProperty("duplicateIndex")]
        public object DuplicateIndex { get; set; }
    }
}
