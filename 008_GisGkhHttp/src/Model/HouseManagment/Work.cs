/*
 * Json.NET models for a work reference entry and its required-service references as they appear
 * inside a work list item. Work nests a DimensionsUnit, a ServiceType and an array of
 * RequiredServiceList entries. Every member uses NullValueHandling.Ignore, so once
 * PrepareFieldsForApprove has run (called from WorkListItem before approval), only the members it
 * leaves non-null are written.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    /// <summary>
    /// Each element is a short reference made of guid and code plus metadata. Work clears the whole
    /// array before approval, so these entries are not sent in an approve request body.
    /// </summary>
    public class RequiredServiceList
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

    public class Work
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("workName", NullValueHandling = NullValueHandling.Ignore)]
        public string WorkName { get; set; }

        [JsonProperty("dimensionsUnit", NullValueHandling = NullValueHandling.Ignore)]
        public DimensionsUnit DimensionsUnit { get; set; }

        [JsonProperty("serviceType", NullValueHandling = NullValueHandling.Ignore)]
        public ServiceType ServiceType { get; set; }

        [JsonProperty("typicalWork", NullValueHandling = NullValueHandling.Ignore)]
        public object TypicalWork { get; set; }

        /// <summary>
        /// A null array is omitted from output, while an empty one is written as [].
        /// </summary>
        [JsonProperty("requiredServiceList", NullValueHandling = NullValueHandling.Ignore)]
        public RequiredServiceList[] RequiredServiceList { get; set; }

        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ParentGuid { get; set; }

        [JsonProperty("level", NullValueHandling = NullValueHandling.Ignore)]
        public int? Level { get; set; }

        [JsonProperty("hasChildren", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasChildren { get; set; }

        [JsonProperty("systemName", NullValueHandling = NullValueHandling.Ignore)]
        public object SystemName { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        /// <summary>
        /// Nulls ten members and keeps Guid, Code, LastUpdateUnixTime, LastUpdateDate, CreateDate,
        /// SystemName, ReadOnly and Active, which are written only when non-null. DimensionsUnit
        /// and ServiceType are dropped whole, with everything nested in them. Unlike Okei, which
        /// keeps RootEntityGuid, Work clears it.
        /// </summary>
        internal void PrepareFieldsForApprove()
        {
            RootEntityGuid = null;
            Status = null;
            WorkName = null;
            DimensionsUnit = null;
            ServiceType = null;
            RequiredServiceList = null;
            Level = null;
            HasChildren = null;
            ParentGuid = null;
            TypicalWork = null;
        }
    }
}
