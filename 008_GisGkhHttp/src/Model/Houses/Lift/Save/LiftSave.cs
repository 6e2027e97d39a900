/*
 * Save request body that pairs lift data with a status.
 */
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.Lift.Save
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class LiftSave
    {
        [JsonProperty("liftData")]
        public LiftData LiftData { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum member name, not any Alias value.
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public LiftStatus Status { get; set; }
    }
}
