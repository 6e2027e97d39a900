/*
 * Defines two Newtonsoft.Json data classes: OktmoBase holds an update value and an actuality flag,
 * and OktmoBase2 holds a code and a guid string; every property is nullable and left out of
 * serialized JSON when null.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model
{
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class OktmoBase
    {
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int? LastUpdate { get; set; }
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

    }

    /// <summary>
    /// Not derived from OktmoBase; the two classes share no members.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class OktmoBase2
    {
        /// <summary>
        /// Код ОКТМО
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
        /// <summary>
        /// (65 символов)
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
    }
}
