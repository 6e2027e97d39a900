using Newtonsoft.Json;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Информация о парамерах помещения
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class Param
    {
        //Признак множественных значений
        [JsonProperty("allowMultipleValues")]
        public bool AllowMultipleValues { get; set; }

        //Наименование
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Значение справочника
        /// </summary>
        [JsonProperty("nsiRef")]
        public NsiRef NsiRef { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public Value Value { get; set; }

        /// <summary>
        /// Значения
        /// </summary>
        [JsonProperty("values", NullValueHandling = NullValueHandling.Ignore)]
        public Value[] Values { get; set; }
    }
}
