/*
 * Carries one charge line for a main municipal service, as deserialized from JSON. Amounts are
 * nullable doubles, so a missing value stays null and can be told apart from zero. The two
 * amount-type fields are read as enum names through StringEnumConverter. Nested objects link the
 * line to its unit, service, payment receiver and main municipal service, and the grouping fields
 * carry row-grouping data as sent.
 */
using System;
using GisGkhHttp.Model.Payment.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Payment.PaymentServices {

    public class MainMunicipalServiceCharge {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("rootGuid")] public string RootGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")] public long? LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        /// <summary>
        /// Null means the JSON gave no quantity, while 0 means a real zero; double arithmetic can
        /// drift, for example 0.1 + 0.2 gives 0.30000000000000004, so money totals may need
        /// rounding.
        /// </summary>
        [JsonProperty("quantity")] public double? Quantity { get; set; }
        /// <summary>
        /// Unit as free text alongside the structured DimensionsUnitOkei; either one can be null on
        /// its own.
        /// </summary>
        [JsonProperty("dimensionsUnitString")] public string DimensionsUnitString { get; set; }
        [JsonProperty("individualConsumption")] public double? IndividualConsumption { get; set; }
        [JsonProperty("houseOverallNeeds")] public double? HouseOverallNeeds { get; set; }
        [JsonProperty("tariff")] public double? Tariff { get; set; }
        [JsonProperty("individualConsumptionPayment")] public double? IndividualConsumptionPayment { get; set; }
        [JsonProperty("houseOverallNeedsTotalPayment")] public double? HouseOverallNeedsTotalPayment { get; set; }
        [JsonProperty("charged")] public double? Charged { get; set; }
        [JsonProperty("adjustment")] public double? Adjustment { get; set; }
        [JsonProperty("grant")] public double? Grant { get; set; }
        [JsonProperty("total")] public double? Total { get; set; }
        [JsonProperty("individualConsumptionTotal")] public double? IndividualConsumptionTotal { get; set; }
        [JsonProperty("houseOverallNeedsTotal")] public double? HouseOverallNeedsTotal { get; set; }
        /// <summary>
        /// Nullable flags, so each reads as true, false, or null when the key is missing or null.
        /// </summary>
        [JsonProperty("isServiceRSOProvided")] public bool? IsServiceRSOProvided { get; set; }
        [JsonProperty("isServiceTKOProvided")] public bool? IsServiceTKOProvided { get; set; }
        [JsonProperty("calculationProcedure")] public string CalculationProcedure { get; set; }
        [JsonProperty("organizationGuid")] public string OrganizationGuid { get; set; }
        [JsonProperty("organizationRootGuid")] public string OrganizationRootGuid { get; set; }
        [JsonProperty("paymentRate")] public double? PaymentRate { get; set; }
        [JsonProperty("overpaymentAmount")] public double? OverpaymentAmount { get; set; }
        [JsonProperty("chargeCause")] public string ChargeCause { get; set; }
        [JsonProperty("dimensionsUnitOkei")] public DimensionsUnitOkei DimensionsUnitOkei { get; set; }
        [JsonProperty("service")] public ServiceInfo Service { get; set; }
        /// <summary>
        /// StringEnumConverter reads the enum member by name from a JSON string and writes the name
        /// back. A string that names no member makes deserialization throw, while null stays null
        /// because the type is nullable.
        /// </summary>
        [JsonProperty("individualConsumptionType")] [JsonConverter(typeof(StringEnumConverter))] public PaymentDocumentServiceAmountType? IndividualConsumptionType { get; set; }
        [JsonProperty("houseOverallNeedsType")] [JsonConverter(typeof(StringEnumConverter))] public PaymentDocumentServiceAmountType? HouseOverallNeedsType { get; set; }
        /// <summary>
        /// Typed as object here, although the debt classes use string, so the row index comes back
        /// as whatever JSON token was sent, for example a boxed long for 3.
        /// </summary>
        [JsonProperty("rowIndex")] public object RowIndex { get; set; }
        [JsonProperty("sheetIndex")] public object SheetIndex { get; set; }
        [JsonProperty("organization")] public object Organization { get; set; }
        /// <summary>
        /// Uses PaymentReceiverDTO2, not the PaymentReceiverDTO type of the debt classes, so
        /// receiver objects from charges and from debts are different types.
        /// </summary>
        [JsonProperty("paymentReceiverDTO")] public PaymentReceiverDTO2 PaymentReceiverDTO { get; set; }
        [JsonProperty("paymentRequisiteDTO")] public object PaymentRequisiteDTO { get; set; }
        [JsonProperty("paymentInformationKey")] public object PaymentInformationKey { get; set; }
        /// <summary>
        /// Year and month come as two separate nullable ints, so a complete period needs a HasValue
        /// check on both.
        /// </summary>
        [JsonProperty("periodYear")] public int? PeriodYear { get; set; }
        [JsonProperty("periodMonth")] public int? PeriodMonth { get; set; }
        [JsonProperty("mainMunicipalService")] public MainMunicipalService MainMunicipalService { get; set; }
        /// <summary>
        /// Non-nullable, unlike GroupingRow below: a missing groupedRow gives false, and a JSON
        /// null here makes Json.NET throw.
        /// </summary>
        [JsonProperty("groupedRow")] public bool GroupedRow { get; set; }
        [JsonProperty("municipalService")] public object MunicipalService { get; set; }
        /// <summary>
        /// Left as object, so whatever mainMunicipalServiceCharges holds stays a raw JSON token and
        /// is not deserialized into MainMunicipalServiceCharge instances.
        /// </summary>
        [JsonProperty("mainMunicipalServiceCharges")] public object MainMunicipalServiceCharges { get; set; }
        [JsonProperty("groupingRow")] public bool? GroupingRow { get; set; }
    }
}
