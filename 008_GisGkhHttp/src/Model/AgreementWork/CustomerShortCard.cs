/*
 * Describes the customer organization of an AgreementWorkItem. Unlike ClientShortCard, it has no
 * okopf or isActual fields and reads the organization type as an enum.
 */
using GisGkhHttp.Model.Enums;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace GisGkhHttp.Model.AgreementWork
{
    public class CustomerShortCard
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

        /// <summary>
        /// StringEnumConverter matches the string to an OrganizationType name, and a value with no
        /// matching name makes deserialization fail.
        /// </summary>
        [JsonProperty("registryOrganizationType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public OrganizationType RegistryOrganizationType { get; set; }
    }
}
