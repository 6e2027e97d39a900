/*
 * Json.NET models for Rso agreements: the full agreement shape, a termination request, a search
 * request and the result types. Enum-typed fields marked with StringEnumConverter travel as member
 * names, and dates go through DateConverter. Per-field NullValueHandling decides which keys
 * disappear when unset. The agreement reuses the service and resource references and Okei from the
 * PVAFM and Rso namespaces. DeadlineMonths can copy itself with or without its guid to shape the
 * deadline blocks for a create or an edit.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso
{
	/// <summary>
	/// Both keys are omitted when null. RsoNew and RsoTermination share this reference.
	/// </summary>
	public class TerminationReason
	{
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
		[JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
	}

	/// <summary>
	/// Both bounds are converted by DateConverter and, lacking Ignore, written as null when unset,
	/// so an open-ended period still sends both keys.
	/// </summary>
	public class Period
	{
		[JsonProperty("from")] [JsonConverter(typeof(DateConverter))] public DateTime? From { get; set; }
		[JsonProperty("to")] [JsonConverter(typeof(DateConverter))] public DateTime? To { get; set; }
	}

	/// <summary>
	/// Every key is omitted when null; a unit holding only its guid serializes to a single guid
	/// key.
	/// </summary>
	public class Okei
	{
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
		[JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)] public string Code { get; set; }
		[JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)] public bool? Actual { get; set; }
		[JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)] public long? LastUpdate { get; set; }
		[JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)] public string Name { get; set; }
	}

	/// <summary>
	/// LastUpdate and VersionDateTime are typed object, so whatever JSON value arrives is kept
	/// without any conversion.
	/// </summary>
	public class VersionInfoDTO
	{
		[JsonProperty("guid")] public string Guid { get; set; }
		[JsonProperty("lastUpdate")] public object LastUpdate { get; set; }
		[JsonProperty("versionNumber")] public string VersionNumber { get; set; }
		[JsonProperty("versionDateTime")] public object VersionDateTime { get; set; }
	}

	public class CardDTO
	{
		[JsonProperty("guid")] public string Guid { get; set; }
		[JsonProperty("fullName")] public string FullName { get; set; }
		[JsonProperty("shortName")] public string ShortName { get; set; }
		[JsonProperty("ogrn")] public string Ogrn { get; set; }
	}

	public class AgreementBaseType
	{
		[JsonProperty("guid")] public string Guid { get; set; }
		[JsonProperty("code")] public string Code { get; set; }
	}

	/// <summary>
	/// This has the same shape as RsoServiceList, which RsoNew uses, and both hold a list of
	/// resources with their own start and finish dates.
	/// </summary>
	public class AgreementServiceList
	{
		[JsonProperty("communalServiceType")] public CommunalService CommunalServiceType { get; set; }
		[JsonProperty("rsoResourceList")] public List<RsoResourceList> RsoResourceList { get; set; }
	}

	public class RsoResourceList
	{
		[JsonProperty("startDate")] [JsonConverter(typeof(DateConverter))] public DateTime? StartDate { get; set; }
		[JsonProperty("finishDate")] [JsonConverter(typeof(DateConverter))] public DateTime? FinishDate { get; set; }
		[JsonProperty("resource")] public CommunalResource Resource { get; set; }
	}

	public class RsoServiceList
	{
		[JsonProperty("communalServiceType")] public CommunalService CommunalServiceType { get; set; }
		[JsonProperty("rsoResourceList")] public List<RsoResourceList> RsoResourceList { get; set; }
	}

	/// <summary>
	/// A deadline given as a day number plus a nextMonth string. Day is an int, so it is always
	/// sent, as 0 when unset.
	/// </summary>
	public class DeadlineMonths
	{
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
		[JsonProperty("day")] public int Day { get; set; }
		/// <summary>
		/// NewDM leaves Guid null, so the Ignore on guid removes the key. For guid "g1", day 10, it
		/// serializes only day and nextMonth, while EditDM keeps all three. Both return new objects
		/// and leave this one unchanged.
		/// </summary>
		[JsonProperty("nextMonth")] public string NextMonth { get; set; }
		/// <summary>Deadline for a new contract: the stored record's guid is not sent.</summary>
		public DeadlineMonths NewDM() => new DeadlineMonths { Day = Day, NextMonth = NextMonth };
		/// <summary>Deadline for an edit, sent as it is.</summary>
		public DeadlineMonths EditDM() => new DeadlineMonths { Guid = Guid, Day = Day, NextMonth = NextMonth };
	}

	/// <summary>
	/// The full agreement as both sent and read. Keys marked Ignore vanish when null. The remaining
	/// nullable ones are written as null under default settings. The non-nullable bools are always
	/// sent, as false when unset.
	/// </summary>
	public class RsoNew
	{
		/// <summary>
		/// Guid has no null handling, so it is written even when unset.
		/// </summary>
		[JsonProperty("guid")] public string Guid { get; set; }
		[JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)] public long? LastUpdate { get; set; }
		[JsonProperty("agreementType", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public AgreementType? AgreementType { get; set; }
		[JsonProperty("versionInfoDTO", NullValueHandling = NullValueHandling.Ignore)] public VersionInfoDTO VersionInfoDTO { get; set; }
		[JsonProperty("number")] public string Number { get; set; }
		[JsonProperty("signDate")] [JsonConverter(typeof(DateConverter))] public DateTime? SignDate { get; set; }
		[JsonProperty("effectiveDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EffectiveDate { get; set; }
		[JsonProperty("endDate")] [JsonConverter(typeof(DateConverter))] public DateTime? EndDate { get; set; }
		/// <summary>
		/// AgreementStatus is non-nullable, so it is always sent; an unset value goes out as the
		/// enum's zero value.
		/// </summary>
		[JsonProperty("agreementStatus")] [JsonConverter(typeof(StringEnumConverter))] public RsoAgreementStatus AgreementStatus { get; set; }
		[JsonProperty("actual")] public bool Actual { get; set; }
		/// <summary>
		/// This field is nullable but has no Ignore, so a missing type is sent as null rather than
		/// dropped.
		/// </summary>
		[JsonProperty("rsoAgreementType")] [JsonConverter(typeof(StringEnumConverter))] public RsoAgreementType? RsoAgreementType { get; set; }
		[JsonProperty("terminationReason", NullValueHandling = NullValueHandling.Ignore)] public TerminationReason TerminationReason { get; set; }
		[JsonProperty("rsoGuid")] public string RsoGuid { get; set; }
		[JsonProperty("rsoRootGuid")] public string RsoRootGuid { get; set; }
		[JsonProperty("rsoServiceList")] public List<RsoServiceList> RsoServiceList { get; set; }
		/// <summary>
		/// The three deadline blocks have no null handling; NewDM and EditDM produce copies that
		/// suit them for a create or an edit.
		/// </summary>
		[JsonProperty("billingDeadlineMonths")] public DeadlineMonths BillingDeadlineMonths { get; set; }
		[JsonProperty("paymentDeadlineMonths")] public DeadlineMonths PaymentDeadlineMonths { get; set; }
		[JsonProperty("informationDeadlineMonths")] public DeadlineMonths InformationDeadlineMonths { get; set; }
		[JsonProperty("nextMonthFrom")] public bool NextMonthFrom { get; set; }
		[JsonProperty("nextMonthTo")] public bool NextMonthTo { get; set; }
		[JsonProperty("agreementBaseTypes")] public List<AgreementBaseType> AgreementBaseTypes { get; set; }
		/// <summary>
		/// Attachments are FileDetails records; a null array is written as null.
		/// </summary>
		[JsonProperty("attachmentList")] public FileDetails[] AttachmentList { get; set; }
		[JsonProperty("hasNoPaperOrElectronicDocument")] public bool HasNoPaperOrElectronicDocument { get; set; }
		[JsonProperty("feedModesRequired")] public bool FeedModesRequired { get; set; }
		[JsonProperty("metricsByAgreement")] public bool MetricsByAgreement { get; set; }
		[JsonProperty("volumeByAgreement")] public bool VolumeByAgreement { get; set; }
		[JsonProperty("volumeDeterminedByMeasurement")] public bool VolumeDeterminedByMeasurement { get; set; }
		[JsonProperty("regionCode", NullValueHandling = NullValueHandling.Ignore)] public string RegionCode { get; set; }
		[JsonProperty("oneTimePaymentWihoutAccount")] public bool OneTimePaymentWihoutAccount { get; set; }
		[JsonProperty("ownerByHouseType")] [JsonConverter(typeof(StringEnumConverter))] public OwnerByHouseType? OwnerByHouseType { get; set; }
		[JsonProperty("specifyOwner")] public bool? SpecifyOwner { get; set; }
		[JsonProperty("ownerType")] [JsonConverter(typeof(StringEnumConverter))] public OwnerType? OwnerType { get; set; }
		[JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)] public string OrganizationGuid { get; set; }
		[JsonProperty("organizationRootGuid", NullValueHandling = NullValueHandling.Ignore)] public string OrganizationRootGuid { get; set; }
		/// <summary>
		/// This field carries no StringEnumConverter, unlike the type and status fields around it,
		/// so the per-property name conversion does not apply to it.
		/// </summary>
		[JsonProperty("commercialResourceAccounting")] public CommercialResourceAccounting? CommercialResourceAccounting { get; set; }
		[JsonProperty("managementOrganizationGuid", NullValueHandling = NullValueHandling.Ignore)] public string ManagementOrganizationGuid { get; set; }
		[JsonProperty("managementOrganizationRootGuid", NullValueHandling = NullValueHandling.Ignore)] public string ManagementOrganizationRootGuid { get; set; }
		/// <summary>
		/// The meter-reading period bounds are dropped when null, so either bound can be sent
		/// alone.
		/// </summary>
		[JsonProperty("meterReadDeliveryPeriodFrom", NullValueHandling = NullValueHandling.Ignore)] public int? MeterReadDeliveryPeriodFrom { get; set; }
		[JsonProperty("meterReadDeliveryPeriodTo", NullValueHandling = NullValueHandling.Ignore)] public int? MeterReadDeliveryPeriodTo { get; set; }
		[JsonProperty("personGuid", NullValueHandling = NullValueHandling.Ignore)] public string PersonGuid { get; set; }
		[JsonProperty("personRootGuid", NullValueHandling = NullValueHandling.Ignore)] public string PersonRootGuid { get; set; }
		[JsonProperty("prolongToDate")] [JsonConverter(typeof(DateConverter))] public DateTime? ProlongToDate { get; set; }
		/// <summary>
		/// This is the only owner-type field that is both omitted when null and written as a name.
		/// </summary>
		[JsonProperty("mkdOwnerType", NullValueHandling = NullValueHandling.Ignore)] [JsonConverter(typeof(StringEnumConverter))] public MkdOwnerType? MkdOwnerType { get; set; }
	}

	/// <summary>
	/// Result of a save: the agreement guid and a guid, both read as plain strings.
	/// </summary>
	public class RsoResult
	{
		[JsonProperty("agreementGuid")] public string AgreementGuid { get; set; }
		[JsonProperty("guid")] public string Guid { get; set; }
	}

	/// <summary>
	/// Terminates an agreement by its root guid, with a reason reference and an actual termination
	/// date passed through DateConverter.
	/// </summary>
	public class RsoTermination
	{
		[JsonProperty("agreementRootGuid")] public string AgreementRootGuid { get; set; }
		[JsonProperty("terminationReason")] public TerminationReason TerminationReason { get; set; }
		[JsonProperty("factualTerminationDate")] [JsonConverter(typeof(DateConverter))] public DateTime? FactualTerminationDate { get; set; }
	}

	/// <summary>
	/// All three criteria are written even when null. The address criteria type comes fully
	/// qualified from the Rso.House namespace.
	/// </summary>
	public class RsoSearch
	{
		[JsonProperty("signDatePeriod")] public Period SignDatePeriod { get; set; }
		[JsonProperty("versionCreationPeriod")] public Period VersionCreationPeriod { get; set; }
		[JsonProperty("fullAddressSearchCriteria")] public GisGkhHttp.Model.Rso.House.FullAddressSearchCriteria FullAddressSearchCriteria { get; set; }
	}

	public class RsoSearchResult
	{
		/// <summary>
		/// Found agreements arrive under elementList as RsoInfo records.
		/// </summary>
		[JsonProperty("elementList")] public RsoInfo[] ElementList { get; set; }
	}
}
