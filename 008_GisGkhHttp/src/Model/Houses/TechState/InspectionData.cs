/*
 * Holds an InspectionDto under either "inspection" or "inspectionDto", so whichever key the JSON
 * carries fills its property and the other stays null. Both are omitted on output when null.
 */
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Houses.TechState
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class InspectionData
    {
        [JsonProperty("inspection", NullValueHandling = NullValueHandling.Ignore)]
        public InspectionDto Inspection { get; set; }

        [JsonProperty("inspectionDto", NullValueHandling = NullValueHandling.Ignore)]
        public InspectionDto InspectionDto { get; set; }
    }
}
