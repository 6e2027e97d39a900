/*
 * Models one penalty charge line of a payment document, one element of
 * PaymentServiceCharges.PenaltiesServiceCharges. It carries quantities, tariff and payment amounts
 * as nullable doubles. It links to a ServiceBase and to a PenaltiesService describing the service,
 * and names the receiving organisation by guid plus a PaymentReceiverDTO. Amounts such as Charged,
 * Adjustment, Grant and Total are separate values as sent; the class computes none of them.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class PenaltiesServiceCharge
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

        /// <summary>
        /// Quantity is paired with DimensionsUnitString, which gives the unit as text.
        /// DimensionsUnitOkei is object, so a structured unit arrives as a JObject, not a typed
        /// instance.
        /// </summary>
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

        /// <summary>
        /// These amounts are double, so recomputing a total from its parts can drift. For example,
        /// 0.1 + 0.2 gives 0.30000000000000004, so compare with a tolerance or round before
        /// checking against Total.
        /// </summary>
        [JsonProperty("charged")]
        public double? Charged { get; set; }

        [JsonProperty("adjustment")]
        public double? Adjustment { get; set; }

        [JsonProperty("grant")]
        public double? Grant { get; set; }

        [JsonProperty("total")]
        public double? Total { get; set; }

        [JsonProperty("individualConsumptionTotal")]
        public double? IndividualConsumptionTotal { get; set; }

        [JsonProperty("houseOverallNeedsTotal")]
        public double? HouseOverallNeedsTotal { get; set; }

        /// <summary>
        /// Both provider flags are bool?, which keeps "not sent" (null) apart from false.
        /// </summary>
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

        [JsonProperty("dimensionsUnitOkei")]
        public object DimensionsUnitOkei { get; set; }

        [JsonProperty("service")]
        public ServiceBase Service { get; set; }

        [JsonProperty("penaltiesService")]
        public PenaltiesService PenaltiesService { get; set; }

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
        /// PeriodYear and PeriodMonth repeat the period on the charge itself. Nothing here checks
        /// that they match PaymentDoc.Year and Month.
        /// </summary>
        [JsonProperty("periodYear")]
        public int? PeriodYear { get; set; }

        [JsonProperty("periodMonth")]
        public int? PeriodMonth { get; set; }

        /// <summary>
        /// DuplicateIndex is object, so a JSON integer arrives as a boxed long, not an int. Casting
        /// it directly to int throws InvalidCastException; convert it through long instead.
        /// </summary>
        [JsonProperty("duplicateIndex")]
        public object DuplicateIndex { get; set; }
    }
}
