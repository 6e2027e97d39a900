/*
 * Carries one month's fixed work for a work item: a count, the month and year, and a list of
 * dates, plus record bookkeeping fields. Count, MonthYear and Dates have no null handling, so when
 * unset they are written as explicit JSON nulls, while the remaining fields are dropped.
 */
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    public class MonthlyFixedWork
    {
        /// <summary>
        /// Count is not checked against the length of Dates here.
        /// </summary>
        [JsonProperty("count")]
        public int? Count { get; set; }
        [JsonProperty("monthYear")]
        public MonthYear MonthYear { get; set; }
        [JsonProperty("dates")]
        public Date[] Dates { get; set; }
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public object Guid { get; set; }
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }
    }
}
