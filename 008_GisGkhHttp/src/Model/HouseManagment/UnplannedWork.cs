/*
 * Models one item of unplanned work: the Work and WorkType performed, the accident object and
 * reason, the affected municipal service and resource, a comment, photos and the supplier GUID,
 * along with planned and fact figures. It shares MonthlyFixedWork, Photo and the reference classes
 * with PlannedWork, so changes to those types affect both.
 */
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    //Внеплановые работы
    public class UnplannedWork
    {
        /// <summary>
        /// The descriptive fields down to MunicipalResourceSupplierGuid have no null handling and
        /// are written as explicit nulls when unset. The bookkeeping and figure fields after them
        /// are omitted instead.
        /// </summary>
        [JsonProperty("work")]
        public Work Work { get; set; }
        [JsonProperty("workType")]
        public WorkType WorkType { get; set; }
        [JsonProperty("monthlyFixedWork")]
        public MonthlyFixedWork MonthlyFixedWork { get; set; }
        [JsonProperty("accidentObject")]
        public AccidentObject AccidentObject { get; set; }
        [JsonProperty("accidentReason")]
        public string AccidentReason { get; set; }
        [JsonProperty("municipalService")]
        public MunicipalService MunicipalService { get; set; }
        [JsonProperty("municipalResource")]
        public MunicipalResource MunicipalResource { get; set; }
        [JsonProperty("comment")]
        public string Comment { get; set; }
        [JsonProperty("photos")]
        public Photo[] Photos { get; set; }
        [JsonProperty("municipalResourceSupplierGuid")]
        public string MunicipalResourceSupplierGuid { get; set; }
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }
        [JsonProperty("okei", NullValueHandling = NullValueHandling.Ignore)]
        public object Okei { get; set; }
        /// <summary>
        /// Planned values are untyped objects here, unlike the nullable doubles in PlannedWork, so
        /// a number arrives as whatever Json.NET yields for an untyped target and needs conversion
        /// before any arithmetic.
        /// </summary>
        [JsonProperty("plannedPrice", NullValueHandling = NullValueHandling.Ignore)]
        public object PlannedPrice { get; set; }
        [JsonProperty("plannedAmount", NullValueHandling = NullValueHandling.Ignore)]
        public object PlannedAmount { get; set; }
        [JsonProperty("plannedTotalCost", NullValueHandling = NullValueHandling.Ignore)]
        public object PlannedTotalCost { get; set; }
        /// <summary>
        /// Untyped, so a monthly planned schedule arrives unbound rather than as a
        /// MonthlyPlannedWork instance.
        /// </summary>
        [JsonProperty("monthlyPlannedWork", NullValueHandling = NullValueHandling.Ignore)]
        public object MonthlyPlannedWork { get; set; }
        /// <summary>
        /// Unlike PlannedWork's fact figures, these are omitted from output when null.
        /// </summary>
        [JsonProperty("factPrice", NullValueHandling = NullValueHandling.Ignore)]
        public double? FactPrice { get; set; }
        [JsonProperty("factAmount", NullValueHandling = NullValueHandling.Ignore)]
        public double? FactAmount { get; set; }
        [JsonProperty("factTotalCost", NullValueHandling = NullValueHandling.Ignore)]
        public double? FactTotalCost { get; set; }
        [JsonProperty("reportingPeriodGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ReportingPeriodGuid { get; set; }
        [JsonProperty("act", NullValueHandling = NullValueHandling.Ignore)]
        public object Act { get; set; }
    }
}
