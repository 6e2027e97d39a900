/*
 * Describes a service type entry by GUID and code, with its root entity, status and timestamps
 * kept as untyped objects. Every property ignores nulls, so unset fields are left out of the
 * output JSON, and JSON nulls leave them unset.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    public class ServiceType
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
