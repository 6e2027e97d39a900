/*
 * Groups a reporting period GUID with its planned and unplanned work lists and its acts. No
 * property ignores nulls, so unset lists are written as null. Acts stay untyped.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    //Фиксация выполнения работ
    public class WorkFixing
    {
        [JsonProperty("reportingPeriodGuid")]
        public string ReportingPeriodGuid { get; set; }
        [JsonProperty("plannedWorkList")]
        public PlannedWork[] PlannedWorkList { get; set; }
        [JsonProperty("unplannedWorkList")]
        public UnplannedWork[] UnplannedWorkList { get; set; }
        [JsonProperty("acts")]
        public object[] Acts { get; set; }
    }
}
