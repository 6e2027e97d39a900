/*
 * Holds the outcome of an approval call: a success flag, warnings and two numeric edit stamps.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class ApprovalResult
    {
        [JsonProperty("success")]

        public bool Success { get; set; }

        [JsonProperty("warnings")]

        public Warnings Warnings { get; set; }

        /// <summary>
        /// Bound as a 32-bit int, whereas LastUpdate below is a long.
        /// </summary>
        [JsonProperty("lastEditingDate")]

        public int LastEditingDate { get; set; }

        [JsonProperty("lastUpdate")]

        public long LastUpdate { get; set; }
    }
}
