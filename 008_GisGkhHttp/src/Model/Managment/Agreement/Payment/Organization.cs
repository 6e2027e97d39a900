using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.Payment
{
    /// <summary>
    /// Organization as embedded in payment data. LastUpdate is a non-nullable long: a missing value
    /// reads as 0.
    /// </summary>
    public class Organization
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

        [JsonProperty("registryOrganizationType")]
        public string RegistryOrganizationType { get; set; }
    }
}
