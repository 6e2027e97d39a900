/*
 * Describes one debt row for a municipal resource as deserialized from JSON. It holds a debts
 * array with a nullable total, organization identifiers, the payment receiver and links to the
 * resource and service. Grouping flags are nullable here, and the main-resource and child-debt
 * links are left as untyped object.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Payment.PaymentServices {
    public class MunicipalResourceDebt 
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("rootGuid")] public string RootGuid { get; set; }
        [JsonProperty("lastUpdateUnixTime")] public long? LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("rowIndex")] public string RowIndex { get; set; }
        [JsonProperty("sheetIndex")] public string SheetIndex { get; set; }
        /// <summary>
        /// Null when the key is missing, and a zero-length array for an empty JSON list, so check
        /// for null before looping.
        /// </summary>
        [JsonProperty("debts")] public Debt[] Debts { get; set; }
        [JsonProperty("total")] public double? Total { get; set; }
        [JsonProperty("organizationGuid")] public string OrganizationGuid { get; set; }
        [JsonProperty("organizationRootGuid")] public string OrganizationRootGuid { get; set; }
        /// <summary>
        /// Named municipalResource but typed MunicipalResourceType, not MunicipalResource, so its
        /// unit is read as DimensionsUnitOkei and it has no status or lastUpdateUnixTime members.
        /// </summary>
        [JsonProperty("municipalResource")] public MunicipalResourceType MunicipalResource { get; set; }
        [JsonProperty("organization")] public object Organization { get; set; }
        [JsonProperty("paymentReceiverDTO")] public PaymentReceiverDTO PaymentReceiverDTO { get; set; }
        [JsonProperty("service")] public ServiceBase Service { get; set; }
        [JsonProperty("mainMunicipalResource")] public object MainMunicipalResource { get; set; }
        [JsonProperty("groupedRow")] public bool? GroupedRow { get; set; }
        /// <summary>
        /// Untyped object, so nested child debt data stays a raw JSON token and is not read into
        /// MunicipalResourceDebt.
        /// </summary>
        [JsonProperty("childDebts")] public object ChildDebts { get; set; }
        [JsonProperty("groupingRow")] public bool? GroupingRow { get; set; }
    }
}
