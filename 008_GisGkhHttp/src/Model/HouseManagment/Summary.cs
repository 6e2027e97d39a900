/*
 * Holds summary totals for area, months, works, total cost and cost per meter, all nullable and
 * omitted when null. Values are stored as received; nothing is derived or cross-checked here.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class Summary
    {
        [JsonProperty("totalSquare", NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalSquare { get; set; }
        [JsonProperty("monthsCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? MonthsCount { get; set; }
        [JsonProperty("worksCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? WorksCount { get; set; }
        [JsonProperty("totalCost", NullValueHandling = NullValueHandling.Ignore)]
        public double? TotalCost { get; set; }
        [JsonProperty("costPerMeter", NullValueHandling = NullValueHandling.Ignore)]
        public double? CostPerMeter { get; set; }
    }
}
