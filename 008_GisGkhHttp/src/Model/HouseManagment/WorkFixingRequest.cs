/*
 * Pairs a request carrying one work fixation period GUID with a result shape holding planned work,
 * unplanned work and acts. Neither class ignores nulls, so unset members are written as explicit
 * JSON nulls.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class WorkFixingRequest
    {
        [JsonProperty("workFixationPeriodGuid")]
        public string WorkFixationPeriodGuid { get; set; }
    }

    public class WorkFixingResult
    {
        [JsonProperty("responseTimestamp")]
        public object ResponseTimestamp { get; set; }
        /// <summary>
        /// Nullable, so a missing flag reads as null rather than false.
        /// </summary>
        [JsonProperty("readOnly")]
        public bool? ReadOnly { get; set; }
        [JsonProperty("plannedWorkList")]
        public PlannedWork[] PlannedWorkList { get; set; }
        [JsonProperty("unplannedWorkList")]
        public UnplannedWork[] UnplannedWorkList { get; set; }
        [JsonProperty("acts")]
        public object[] Acts { get; set; }
    }
}
