/*
 * Describes one debt row for a main municipal service as deserialized from JSON. It carries the
 * debts array, a nullable total and links to the service, payment receiver and main municipal
 * service. It mirrors HousingServiceDebt and adds grouping fields, and here both groupedRow and
 * groupingRow are non-nullable bools.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Payment.Enums;

namespace GisGkhHttp.Model.Payment.PaymentServices {

    public class MainMunicipalServiceDebt {
        [JsonProperty("guid")] public string Guid { get; set; }

        [JsonProperty("rootGuid")] public string RootGuid { get; set; }

        [JsonProperty("lastUpdateUnixTime")] public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")] public string CreateDate { get; set; }

        [JsonProperty("rowIndex")] public string RowIndex { get; set; }

        [JsonProperty("sheetIndex")] public string SheetIndex { get; set; }

        /// <summary>
        /// Null when debts is absent and a zero-length array when the JSON list is empty, so check
        /// for null before looping.
        /// </summary>
        [JsonProperty("debts")] public Debt[] Debts { get; set; }

        [JsonProperty("total")] public double? Total { get; set; }

        [JsonProperty("organizationGuid")] public string OrganizationGuid { get; set; }

        [JsonProperty("organizationRootGuid")] public string OrganizationRootGuid { get; set; }

        [JsonProperty("service")] public ServiceInfo Service { get; set; }

        [JsonProperty("organization")] public object Organization { get; set; }

        [JsonProperty("paymentReceiverDTO")] public PaymentReceiverDTO PaymentReceiverDTO { get; set; }

        [JsonProperty("mainMunicipalService")] public MainMunicipalService MainMunicipalService { get; set; }

        /// <summary>
        /// Non-nullable like GroupingRow below: a missing key gives false, while a JSON null makes
        /// Json.NET throw instead of deserializing.
        /// </summary>
        [JsonProperty("groupedRow")] public bool GroupedRow { get; set; }

        [JsonProperty("municipalService")] public object MunicipalService { get; set; }

        /// <summary>
        /// Untyped object, so nested debt data stays a raw JSON token rather than
        /// MainMunicipalServiceDebt objects.
        /// </summary>
        [JsonProperty("childDebts")] public object ChildDebts { get; set; }

        [JsonProperty("groupingRow")] public bool GroupingRow { get; set; }
    }
}
