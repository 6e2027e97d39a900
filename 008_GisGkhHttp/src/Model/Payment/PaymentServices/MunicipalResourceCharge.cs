/*
 * Carries one charge line for a municipal resource, as deserialized from JSON. It has
 * house-overall-needs amounts with tariff, charged, adjustment, grant and total, but no
 * individual-consumption fields. Amounts are nullable doubles, so missing values stay null, and
 * the amount type is read by name through StringEnumConverter. The resource appears both as a name
 * string and as a nested MunicipalResource.
 */
using System;
using GisGkhHttp.Model.Payment.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Payment.PaymentServices {
    public class MunicipalResourceCharge 
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("rootGuid")] public string RootGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")] public long? LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("municipalResourceType")] public string MunicipalResourceType { get; set; }
        /// <summary>
        /// Object here, whereas MainMunicipalServiceCharge uses a DimensionsUnitOkei type, so the
        /// unit stays a raw JSON token.
        /// </summary>
        [JsonProperty("dimensionsUnitOkei")] public object DimensionsUnitOkei { get; set; }
        [JsonProperty("service")] public ServiceBase Service { get; set; }
        [JsonProperty("dimensionsUnitString")] public string DimensionsUnitString { get; set; }
        [JsonProperty("houseOverallNeeds")] public double? HouseOverallNeeds { get; set; }
        /// <summary>
        /// Read by enum member name through StringEnumConverter: an unknown name makes
        /// deserialization throw, and the nullable type lets null through.
        /// </summary>
        [JsonProperty("houseOverallNeedsType")] [JsonConverter(typeof(StringEnumConverter))] public PaymentDocumentServiceAmountType? HouseOverallNeedsType { get; set; }
        [JsonProperty("tariff")] public double? Tariff { get; set; }
        [JsonProperty("houseOverallNeedsTotalPayment")] public double? HouseOverallNeedsTotalPayment { get; set; }
        [JsonProperty("charged")] public double? Charged { get; set; }
        [JsonProperty("adjustment")] public double? Adjustment { get; set; }
        [JsonProperty("grant")] public double? Grant { get; set; }
        [JsonProperty("total")] public double? Total { get; set; }
        [JsonProperty("houseOverallNeedsTotal")] public double? HouseOverallNeedsTotal { get; set; }
        [JsonProperty("calculationProcedure")] public string CalculationProcedure { get; set; }
        [JsonProperty("organizationGuid")] public string OrganizationGuid { get; set; }
        [JsonProperty("organizationRootGuid")] public string OrganizationRootGuid { get; set; }
        /// <summary>
        /// The resource name arrives flat here and also inside the nested MunicipalResource below;
        /// nothing ties the two together, so either can be null on its own.
        /// </summary>
        [JsonProperty("municipalResourceName")] public string MunicipalResourceName { get; set; }
        [JsonProperty("rowIndex")] public object RowIndex { get; set; }
        [JsonProperty("sheetIndex")] public object SheetIndex { get; set; }
        [JsonProperty("organization")] public object Organization { get; set; }
        [JsonProperty("municipalResource")] public MunicipalResource MunicipalResource { get; set; }
        /// <summary>
        /// Nullable, so both grouping flags read as null when absent, unlike
        /// MainMunicipalServiceCharge, where a missing groupedRow falls back to false.
        /// </summary>
        [JsonProperty("groupedRow")] public bool? GroupedRow { get; set; }
        /// <summary>
        /// Recalculation reason and amount are kept as object, so a number arrives boxed (a double
        /// for 12.5, a long for 12) and needs conversion before arithmetic.
        /// </summary>
        [JsonProperty("recalculationReason")] public object RecalculationReason { get; set; }
        [JsonProperty("recalculationAmount")] public object RecalculationAmount { get; set; }
        [JsonProperty("mainMunicipalResource")] public object MainMunicipalResource { get; set; }
        [JsonProperty("municipalResources")] public object MunicipalResources { get; set; }
        [JsonProperty("groupingRow")] public bool? GroupingRow { get; set; }
    }
}
