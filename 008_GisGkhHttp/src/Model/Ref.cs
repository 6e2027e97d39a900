using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model
{
    /// <summary>
    /// Тип Ref
    /// <para>Ссылочный справочник</para>
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class Ref
    {
        /// <summary>
        /// Идентификатор версии справочника
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }
        /// <summary>
        /// Unlike Guid above, which has no NullValueHandling and is therefore written as null when
        /// unset, LastUpdate and the remaining properties are left out of the JSON when null. Keep
        /// this difference in mind when sending a Ref without a Guid.
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int? LastUpdate { get; set; }

        /// <summary>
        /// Код справочника
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Полное наименование справочника
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Сокращенное название справочника
        /// </summary>
        [JsonProperty("shortName", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }

        /// <summary>
        /// Признак актуальности справочника (true – справочник актуален, false – справочник не актуален)
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
    }
}
