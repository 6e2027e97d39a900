/*
 * Represents a unit of measure in JSON, with an IsOkeiUnit flag and two slots for the unit itself:
 * a free-text DimensionsUnitString and a structured DimensionsUnitOkei object. The class does not
 * enforce which slot is filled or that the flag matches it. Nulls are omitted on output.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class DimensionsUnit
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public object Guid { get; set; }
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public object Code { get; set; }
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
        /// <summary>
        /// Nullable so that an absent flag stays distinct from false and is omitted rather than
        /// written as false.
        /// </summary>
        [JsonProperty("isOkeiUnit", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsOkeiUnit { get; set; }
        [JsonProperty("dimensionsUnitString", NullValueHandling = NullValueHandling.Ignore)]
        public string DimensionsUnitString { get; set; }
        [JsonProperty("dimensionsUnitOkei", NullValueHandling = NullValueHandling.Ignore)]
        public DimensionsUnitOkei DimensionsUnitOkei { get; set; }
    }
}
