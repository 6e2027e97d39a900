/*
 * Json.NET model of one line of a work list: quantities and costs, plus nested Work, WorkType and
 * Okei references, with SortIndex giving the line's position. WorkList.PrepareFieldsForApprove
 * numbers each item and then calls PrepareFieldsForApprove here. That call passes the trimming
 * down to the three nested references.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class WorkListItem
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

        [JsonProperty("unit", NullValueHandling = NullValueHandling.Ignore)]
        public string Unit { get; set; }

        [JsonProperty("price", NullValueHandling = NullValueHandling.Ignore)]
        public double? Price { get; set; }

        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        public double? Amount { get; set; }

        [JsonProperty("count", NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }

        [JsonProperty("totalCost", NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalCost { get; set; }

        [JsonProperty("costPerMeter", NullValueHandling = NullValueHandling.Ignore)]
        public object CostPerMeter { get; set; }

        [JsonProperty("isPlannedWork", NullValueHandling = NullValueHandling.Ignore)]
        public object IsPlannedWork { get; set; }

        /// <summary>
        /// Before approval, WorkList sets this to the item's 1-based position in the array,
        /// replacing any value read from the service.
        /// </summary>
        [JsonProperty("sortIndex", NullValueHandling = NullValueHandling.Ignore)]
        public int? SortIndex { get; set; }

        [JsonProperty("work", NullValueHandling = NullValueHandling.Ignore)]
        public Work Work { get; set; }

        [JsonProperty("workType", NullValueHandling = NullValueHandling.Ignore)]
        public WorkType WorkType { get; set; }

        /// <summary>
        /// Has no NullValueHandling, so a null Okei is written as an explicit null instead of being
        /// omitted.
        /// </summary>
        [JsonProperty("okei")]
        public Okei Okei { get; set; }

        /// <summary>
        /// Work, WorkType and Okei must all be non-null. A missing one throws
        /// NullReferenceException at its call, after the references before it have already been
        /// trimmed.
        /// </summary>
        internal void PrepareFieldsForApprove()
        {
            Work.PrepareFieldsForApprove();
            WorkType.PrepareFieldsForApprove();
            Okei.PrepareFieldsForApprove();
        }
    }
}
