/*
 * Maps a named menu entry with optional conditions, whose status list is written as enum names.
 */
using GisGkhHttp.Model.Houses.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Houses.TechState
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class Menu
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The "conditions" key is dropped from output when null.
        /// </summary>
        [JsonProperty("conditions", NullValueHandling = NullValueHandling.Ignore)]
        public Conditions Conditions { get; set; }
    }

    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class Conditions
    {
        /// <summary>
        /// ItemConverterType makes each array element use StringEnumConverter, so statuses are read
        /// and written as names, and a null array omits the key.
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public MenuStatus[] Status { get; set; }
    }
}
