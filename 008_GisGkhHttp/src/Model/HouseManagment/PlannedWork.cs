/*
 * Models the JSON for planned work and the nested pieces that planned and unplanned work share. A
 * PlannedWork links a Work and WorkType, a MonthlyFixedWork and MonthlyPlannedWork schedule, its
 * planned and fact figures, and Photo entries. Each Photo carries one Attachment describing the
 * file and one WorkDate. Attachment.CreateDate and WorkDate.Date are converted by
 * DateTimeWorkConverter, while other dates stay as strings or untyped objects.
 */
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    //Плановые работы
    public class PlannedWork
    {
        /// <summary>
        /// Guid has no null handling, so an item without a GUID is written with guid null rather
        /// than omitting the key.
        /// </summary>
        [JsonProperty("guid")]
        public object Guid { get; set; }
        [JsonProperty("work")]
        public Work Work { get; set; }
        [JsonProperty("workType")]
        public WorkType WorkType { get; set; }
        [JsonProperty("monthlyFixedWork")]
        public MonthlyFixedWork MonthlyFixedWork { get; set; }
        /// <summary>
        /// Plain string reference, written as null when unset.
        /// </summary>
        [JsonProperty("workPlanItemGuid")]
        public string WorkPlanItemGuid { get; set; }
        [JsonProperty("photos")]
        public Photo[] Photos { get; set; }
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
        /// The planned figures are omitted when null, whereas the fact figures below have no null
        /// handling and are written as explicit nulls. Nothing here checks that total cost equals
        /// price times amount.
        /// </summary>
        [JsonProperty("plannedPrice", NullValueHandling = NullValueHandling.Ignore)]
        public double? PlannedPrice { get; set; }
        [JsonProperty("plannedAmount", NullValueHandling = NullValueHandling.Ignore)]
        public double? PlannedAmount { get; set; }
        [JsonProperty("plannedTotalCost", NullValueHandling = NullValueHandling.Ignore)]
        public double? PlannedTotalCost { get; set; }
        [JsonProperty("monthlyPlannedWork", NullValueHandling = NullValueHandling.Ignore)]
        public MonthlyPlannedWork MonthlyPlannedWork { get; set; }
        /// <summary>
        /// Fact values are nullable doubles, so both JSON integers and decimals are accepted, and a
        /// missing value stays null rather than 0.
        /// </summary>
        [JsonProperty("factPrice")]
        public double? FactPrice { get; set; }
        [JsonProperty("factAmount")]
        public double? FactAmount { get; set; }
        [JsonProperty("factTotalCost")]
        public double? FactTotalCost { get; set; }
        [JsonProperty("reportingPeriodGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ReportingPeriodGuid { get; set; }
        [JsonProperty("act", NullValueHandling = NullValueHandling.Ignore)]
        public object Act { get; set; }
    }

    /// <summary>
    /// Monthly planned schedule in which no property ignores nulls, so every key is written even
    /// when empty. Count is a plain int: a missing count reads as 0, and a JSON null count fails
    /// deserialization.
    /// </summary>
    public class MonthlyPlannedWork
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }
        [JsonProperty("active")]
        public object Active { get; set; }
        [JsonProperty("count")]
        public int Count { get; set; }
        /// <summary>
        /// Untyped elements hold whatever Json.NET produces for each entry, unlike the typed Date[]
        /// in MonthlyFixedWork.
        /// </summary>
        [JsonProperty("dates")]
        public object[] Dates { get; set; }
        [JsonProperty("monthYear")]
        public MonthYear MonthYear { get; set; }
    }

    /// <summary>
    /// Same fields as AttachmentList except CreateDate, a nullable DateTime read and written
    /// through DateTimeWorkConverter, so its JSON text format follows that converter instead of the
    /// default.
    /// </summary>
    public class Attachment
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeWorkConverter))]
        public DateTime? CreateDate { get; set; }
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }
        [JsonProperty("fileName", NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
        [JsonProperty("contentType", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentType { get; set; }
        /// <summary>
        /// Non-nullable, so an unset size is always written as 0 despite the ignore setting.
        /// </summary>
        [JsonProperty("fileSize", NullValueHandling = NullValueHandling.Ignore)]
        public int FileSize { get; set; }
        [JsonProperty("contentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentGuid { get; set; }
        [JsonProperty("gost34Digest", NullValueHandling = NullValueHandling.Ignore)]
        public string Gost34Digest { get; set; }
    }

    /// <summary>
    /// One photo entry in which no property ignores nulls, so every key is written. Active is a
    /// nullable bool here, while most sibling classes keep active untyped.
    /// </summary>
    public class Photo
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }
        [JsonProperty("active")]
        public bool? Active { get; set; }
        [JsonProperty("attachment")]
        public Attachment Attachment { get; set; }
        [JsonProperty("workDate")]
        public WorkDate WorkDate { get; set; }
    }

    /// <summary>
    /// All fields but Date are untyped. Date uses the same converter as Attachment.CreateDate, so
    /// both dates share one text format.
    /// </summary>
    public class WorkDate
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }
        [JsonProperty("active")]
        public object Active { get; set; }
        [JsonProperty("date")]
        [JsonConverter(typeof(DateTimeWorkConverter))]
        public DateTime? Date { get; set; }
    }
}
