/*
 * Json.NET models for a monthly work record. A MonthlyWork carries a count, a MonthYear and an
 * array of Date entries; DimensionsUnitOkei is a separate guid/code record. Most members use
 * NullValueHandling.Ignore, so unset values are left out of the serialized JSON instead of being
 * written as null. Members typed as object hold whatever token arrives, without conversion.
 */
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    /// <summary>
    /// Month and Year are both nullable, so either or both can be absent, and Month has no range
    /// check here.
    /// </summary>
    public class MonthYear
    {
        [JsonProperty("month", NullValueHandling = NullValueHandling.Ignore)]
        public int? Month { get; set; }

        [JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)]
        public int? Year { get; set; }
    }

    public class MonthlyWork
    {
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

        [JsonProperty("count", NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }

        /// <summary>
        /// A null array is omitted from output, but an empty array is still written as [].
        /// </summary>
        [JsonProperty("dates", NullValueHandling = NullValueHandling.Ignore)]
        public Date[] Dates { get; set; }

        [JsonProperty("monthYear", NullValueHandling = NullValueHandling.Ignore)]
        public MonthYear MonthYear { get; set; }
    }

    public class Date
    {
        /// <summary>
        /// The date is read and written through DateTimeWorkConverter rather than Json.NET's
        /// default date handling, and a null date is omitted.
        /// </summary>
        [JsonProperty("date", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeWorkConverter))]
        public DateTime? DateWork { get; set; }

        /// <summary>
        /// From here on the members lack NullValueHandling.Ignore, so a null value is written as an
        /// explicit JSON null.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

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
    }

    public class DimensionsUnitOkei
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public object Status { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }
    }
}
