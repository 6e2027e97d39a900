/*
 * Identifying data of an organization member. Every field, the identifiers included, is kept as a
 * plain string and is not checked or converted here.
 */
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HoaMembers
{
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class OrganizationInfo
    {
        [JsonProperty("guid")] public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("organizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("inn")] public string Inn { get; set; }

        [JsonProperty("ogrn")] public string Ogrn { get; set; }
    }
}
