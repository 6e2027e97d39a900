/*
 * Maps a second-party organization from agreement JSON: guid, short and full names, and the inn,
 * kpp, ogrn and okopf codes, all kept as strings. LastUpdate and IsActual are non-nullable, so an
 * absent key leaves 0 or false, and a JSON null makes Newtonsoft.Json fail the read.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.AgreementData
{
    public class SecondPartyOrg
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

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

        [JsonProperty("registryOrganizationType")]
        public string RegistryOrganizationType { get; set; }
    }
}
