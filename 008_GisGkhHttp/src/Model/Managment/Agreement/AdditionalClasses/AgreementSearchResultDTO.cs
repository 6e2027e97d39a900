/*
 * Models the share-based agreement search. AgreementSearchShare is the request, listing share
 * premises with an account type, and AgreementSearchShareResult wraps the AgreementSearchResult
 * reply together with a house code and an error slot.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Accounts.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
	public class AgreementInfo
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("rootGuid")]
		public string RootGuid { get; set; }
	}

    public class AgreementSearchShareResult
	{
		[JsonProperty("guid")]
		public object Guid { get; set; }

		[JsonProperty("responseTimestamp")]
		public object ResponseTimestamp { get; set; }

		[JsonProperty("hmError")]
		public object HmError { get; set; }

		[JsonProperty("agreementSearchResult")]
		public AgreementSearchResult AgreementSearchResult { get; set; }

		[JsonProperty("fiasHouseCode")]
		public string FiasHouseCode { get; set; }
	}

	public class AgreementSearchShare
	{
		/// <summary>
		/// Nullable and written by member name through StringEnumConverter; when it is left unset
		/// it is sent as JSON null.
		/// </summary>
		[JsonProperty("accountType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public AccountType? AccountType { get; set; }

		[JsonProperty("accountSharePremises")]
		public AccountSharePremis[] AccountSharePremises { get; set; }
	}
}
