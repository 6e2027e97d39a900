/*
 * Models an organization as a JSON object. It holds a guid, a last-update stamp, two names, four
 * registration codes as text, an actual flag and a registry type string.
 */
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class ManagementOrg
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        /// <summary>
        /// A millisecond timestamp, long as in AgreementData.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }
        [JsonProperty("shortName")]
        public string ShortName { get; set; }
        [JsonProperty("fullName")]
        public string FullName { get; set; }
        /// <summary>
        /// Inn, Kpp, Ogrn and Okopf are held as strings, so any leading zeros in these codes are
        /// kept exactly as received.
        /// </summary>
        [JsonProperty("inn")]
        public string Inn { get; set; }
        [JsonProperty("kpp")]
        public string Kpp { get; set; }
        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }
        [JsonProperty("okopf")]
        public string Okopf { get; set; }
        [JsonProperty("isActual")]
        public bool IsActual { get; set; }
        /// <summary>
        /// Kept as a raw string, not an enum, so unknown values pass through unchanged.
        /// </summary>
        [JsonProperty("registryOrganizationType")]
        public string RegistryOrganizationType { get; set; }
    }
}
