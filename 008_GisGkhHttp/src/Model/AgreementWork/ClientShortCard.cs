/*
 * Describes the client organization attached to an AgreementWorkData, with the same fields as
 * ExecutorShortCard.
 */
using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork
{
    public class ClientShortCard
    {
		[JsonProperty("guid")]
		public string Guid { get; set; }

		/// <summary>
		/// A millisecond timestamp, so long.
		/// </summary>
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

		/// <summary>
		/// Kept as a string here, so any value is accepted, unlike the enum in CustomerShortCard.
		/// </summary>
		[JsonProperty("registryOrganizationType")]
		public string RegistryOrganizationType { get; set; }
    }
}
