/*
 * Models the JSON for a work estimation. WorkEstimation wraps one Estimation header and an array
 * of EstimationElement rows, each row may hold ViolationAct entries with an Attachment, and
 * WorkEstimationRequest carries a work reporting period guid and a read-only flag. Every response
 * property uses NullValueHandling.Ignore, so absent or null keys leave properties null and nulls
 * are omitted on writing. Many fields are typed object and arrive as boxed primitives or JTokens,
 * while RegDate alone goes through a custom converter.
 */
using GisGkhHttp;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    /// <summary>
    /// The header of an estimation. Its ReportingPeriodGuid and MonthYear Period have the same
    /// types as the guid and period in ReportingPeriod, but nothing here links or checks them.
    /// </summary>
    public class Estimation
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("operation", NullValueHandling = NullValueHandling.Ignore)]
        public object Operation { get; set; }

        [JsonProperty("versDateBeg", NullValueHandling = NullValueHandling.Ignore)]
        public string VersDateBeg { get; set; }

        [JsonProperty("versDateEnd", NullValueHandling = NullValueHandling.Ignore)]
        public object VersDateEnd { get; set; }

        /// <summary>
        /// An int?, so a missing version stays null rather than 0; the same key in
        /// EstimationElement is typed object.
        /// </summary>
        [JsonProperty("versNumber", NullValueHandling = NullValueHandling.Ignore)]
        public int? VersNumber { get; set; }

        [JsonProperty("reportingPeriodGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ReportingPeriodGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        [JsonProperty("period", NullValueHandling = NullValueHandling.Ignore)]
        public MonthYear Period { get; set; }

        [JsonProperty("dbStatus", NullValueHandling = NullValueHandling.Ignore)]
        public string DbStatus { get; set; }

        [JsonProperty("houseTypeCode", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseTypeCode { get; set; }
    }

    public class ViolationAct
    {
        /// <summary>
        /// Typed object, unlike the string Guid of the other classes, so the guid arrives as a
        /// string held in an object and must be cast or converted.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public object Guid { get; set; }

        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)]
        public string Number { get; set; }

        /// <summary>
        /// Read through DateTimeWorkConverter rather than default date handling; being nullable, it
        /// stays null when regDate is missing.
        /// </summary>
        [JsonProperty("regDate", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeWorkConverter))]
        public DateTime? RegDate { get; set; }

        [JsonProperty("attachment", NullValueHandling = NullValueHandling.Ignore)]
        public Attachment Attachment { get; set; }
    }

    public class EstimationElement
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// The JSON key is the singular violationAct but it binds to an array, so a single object
        /// sent there instead of an array fails to deserialize.
        /// </summary>
        [JsonProperty("violationAct", NullValueHandling = NullValueHandling.Ignore)]
        public ViolationAct[] ViolationActs { get; set; }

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

        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public object Status { get; set; }

        [JsonProperty("operation", NullValueHandling = NullValueHandling.Ignore)]
        public object Operation { get; set; }

        [JsonProperty("versDateBeg", NullValueHandling = NullValueHandling.Ignore)]
        public object VersDateBeg { get; set; }

        [JsonProperty("versDateEnd", NullValueHandling = NullValueHandling.Ignore)]
        public object VersDateEnd { get; set; }

        [JsonProperty("versNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersNumber { get; set; }

        [JsonProperty("reportingPeriodGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ReportingPeriodGuid { get; set; }

        [JsonProperty("work", NullValueHandling = NullValueHandling.Ignore)]
        public Work Work { get; set; }

        [JsonProperty("workType", NullValueHandling = NullValueHandling.Ignore)]
        public WorkType WorkType { get; set; }

        [JsonProperty("workName", NullValueHandling = NullValueHandling.Ignore)]
        public string WorkName { get; set; }

        /// <summary>
        /// Cost and CostReduction are double?, so amounts carry binary floating-point rounding and
        /// absent values stay null rather than 0; nothing here computes one from the other.
        /// </summary>
        [JsonProperty("cost", NullValueHandling = NullValueHandling.Ignore)]
        public double? Cost { get; set; }

        /// <summary>
        /// DaysCount and DaysPerMonth are int?, and absent values stay null rather than 0.
        /// </summary>
        [JsonProperty("daysCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? DaysCount { get; set; }

        /// <summary>
        /// Set from JSON independently of ViolationActs. Nothing here keeps the flag and the array
        /// in step, so a true flag with a null array is possible.
        /// </summary>
        [JsonProperty("hasViolationActs", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasViolationActs { get; set; }

        [JsonProperty("isDraft", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDraft { get; set; }

        [JsonProperty("daysPerMonth", NullValueHandling = NullValueHandling.Ignore)]
        public int? DaysPerMonth { get; set; }

        [JsonProperty("costReduction", NullValueHandling = NullValueHandling.Ignore)]
        public double? CostReduction { get; set; }

        /// <summary>
        /// WorkTypeName and WorkGuid are typed object while Work and WorkType have their own types,
        /// so these two arrive untyped and are not tied to those objects.
        /// </summary>
        [JsonProperty("workTypeName", NullValueHandling = NullValueHandling.Ignore)]
        public object WorkTypeName { get; set; }

        [JsonProperty("workGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object WorkGuid { get; set; }

        [JsonProperty("dbStatus", NullValueHandling = NullValueHandling.Ignore)]
        public object DbStatus { get; set; }
    }

    /// <summary>
    /// The top-level reply: ResponseTimestamp and ReadOnly are object here, while ReportingPeriods
    /// and ViolationActResult use a string timestamp.
    /// </summary>
    public class WorkEstimation
    {
        [JsonProperty("responseTimestamp", NullValueHandling = NullValueHandling.Ignore)]
        public object ResponseTimestamp { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("estimation", NullValueHandling = NullValueHandling.Ignore)]
        public Estimation Estimation { get; set; }

        /// <summary>
        /// Stays null when the reply has no estimationList key, so callers must null-check before
        /// iterating.
        /// </summary>
        [JsonProperty("estimationList", NullValueHandling = NullValueHandling.Ignore)]
        public EstimationElement[] EstimationList { get; set; }
    }

    /// <summary>
    /// A request body with no per-property null rule, so a null WorkReportingPeriodGuid follows the
    /// serializer settings, unlike the response classes, which always drop nulls.
    /// </summary>
    public class WorkEstimationRequest
    {
        [JsonProperty("workReportingPeriodGuid")]
        public string WorkReportingPeriodGuid { get; set; }

        /// <summary>
        /// A plain bool, so it is false unless set and can never be sent as null.
        /// </summary>
        [JsonProperty("readOnly")]
        public bool ReadOnly { get; set; }
    }
}
