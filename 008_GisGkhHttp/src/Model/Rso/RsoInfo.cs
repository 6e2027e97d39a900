/*
 * Maps a shorter agreement record than RsoData, sharing many of its JSON keys and converters but
 * with no behavior of its own. It binds some keys differently: ownerByHouseType and mkdOwnerType
 * are read as plain strings rather than enums, the counterparty identifiers come from secondPart
 * keys instead of organizationGuid and personGuid, and a prolonged flag stands where RsoData has a
 * prolongToDate date.
 */
using System;
using System.Reflection;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.Rso.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoInfo
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdate")]
		public long LastUpdate { get; set; }

		[JsonProperty("agreementType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public AgreementType AgreementType { get; set; }

		[JsonProperty("versionInfoDTO")]
		public VersionInfoDTO VersionInfoDTO { get; set; }

		[JsonProperty("number")]
		public string Number { get; set; }

		/// <summary>
		/// As in RsoData, these three dates are non-nullable DateTime values, so a missing key
		/// leaves default(DateTime) rather than null.
		/// </summary>
		[JsonProperty("signDate")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime SignDate { get; set; }

		[JsonProperty("effectiveDate")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime EffectiveDate { get; set; }

		[JsonProperty("endDate")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime EndDate { get; set; }

		[JsonProperty("agreementStatus")]
		[JsonConverter(typeof(StringEnumConverter))]
		public RsoAgreementStatus AgreementStatus { get; set; }

		[JsonProperty("actual")]
		public bool Actual { get; set; }

		[JsonProperty("published")]
		public bool Published { get; set; }

		[JsonProperty("rsoAgreementType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public RsoAgreementType RsoAgreementType { get; set; }

		[JsonProperty("rsoGuid")]
		public string RsoGuid { get; set; }

		[JsonProperty("rsoRootGuid")]
		public string RsoRootGuid { get; set; }

		/// <summary>
		/// An array, so an absent key leaves null rather than an empty array, and code that
		/// iterates it must check for null.
		/// </summary>
		[JsonProperty("agreementServiceList")]
		public AgreementServiceList[] AgreementServiceList { get; set; }

		[JsonProperty("regionCode")]
		public string RegionCode { get; set; }

		[JsonProperty("housesCount")]
		public int HousesCount { get; set; }

		[JsonProperty("organizationCardDTO")]
		public CardDTO OrganizationCardDTO { get; set; }

		[JsonProperty("secondPartOrganizationGuid")]
		public string SecondPartOrganizationGuid { get; set; }

		[JsonProperty("secondPartOrganizationRootGuid")]
		public string SecondPartOrganizationRootGuid { get; set; }

		[JsonProperty("managementOrganizationCardDTO")]
		public CardDTO ManagementOrganizationCardDTO { get; set; }

		[JsonProperty("secondPartPersonGuid")]
		public string SecondPartPersonGuid { get; set; }

		[JsonProperty("secondPartPersonRootGuid")]
		public string SecondPartPersonRootGuid { get; set; }

		[JsonProperty("person")]
		public RegistryPerson Person { get; set; }

		[JsonProperty("asyncInProgress")]
		public bool AsyncInProgress { get; set; }

		/// <summary>
		/// A plain string, so any value binds without error, including one the OwnerByHouseType
		/// enum lacks. Comparing it with RsoData.OwnerByHouseType means comparing against the
		/// enum's serialized name.
		/// </summary>
		[JsonProperty("ownerByHouseType")]
		public string OwnerByHouseType { get; set; }

		[JsonProperty("undefinedPeriodOrNoFinishDate")]
		public bool UndefinedPeriodOrNoFinishDate { get; set; }

		[JsonProperty("prolonged")]
		public bool Prolonged { get; set; }

		/// <summary>
		/// Nullable, so a missing or null key stays null instead of reading as false.
		/// </summary>
		[JsonProperty("transferRightProducer")]
		public bool? TransferRightProducer { get; set; }

		[JsonProperty("createdWithinReorganization")]
		public bool? CreatedWithinReorganization { get; set; }

		/// <summary>
		/// A string, like OwnerByHouseType, with no null-skipping setting. RsoData's MkdOwnerType
		/// is instead an enum that is dropped from output when null.
		/// </summary>
		[JsonProperty("mkdOwnerType")]
		public string MkdOwnerType { get; set; }
	}
}
