/*
 * Json.NET model for the work type referenced by a work list item. PrepareFieldsForApprove is
 * called from WorkListItem before approval and nulls RootEntityGuid, Actual and ServiceName.
 * Because every member uses NullValueHandling.Ignore, the type is then sent with only its Guid,
 * Code and remaining metadata.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class WorkType
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("serviceName", NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceName { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        /// <summary>
        /// Only three members are cleared. LastUpdateDate, CreateDate, LastUpdateUnixTime, ReadOnly
        /// and Active are kept and are written whenever they are non-null.
        /// </summary>
        internal void PrepareFieldsForApprove()
        {
            RootEntityGuid = null;
            Actual = null;
            ServiceName = null;
        }
    }
}
