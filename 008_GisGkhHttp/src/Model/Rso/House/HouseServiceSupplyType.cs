/*
 * Pair of heat-supply enums attached to a house service, written as enum names.
 */
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso.House
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class HouseServiceSupplyType
    {
        /// <summary>
        /// Nullable with StringEnumConverter, so an unset value is written as null (there is no
        /// ignore setting), and a set one as its member name.
        /// </summary>
        [JsonProperty("heatSupplyType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public HeatSupplyType? HeatSupplyType { get; set; }

        [JsonProperty("heatSupplyTypeByPlace")]
        [JsonConverter(typeof(StringEnumConverter))]
        public HeatSupplyTypeByPlace? HeatSupplyTypeByPlace { get; set; }
    }
}
