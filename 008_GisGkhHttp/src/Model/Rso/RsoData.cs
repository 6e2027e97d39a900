/*
 * Holds one agreement record as read from and written to JSON with Newtonsoft, each property bound
 * to a camel-case key through JsonProperty. Enum members marked with StringEnumConverter travel as
 * their names, date members go through the project's DateConverter, and a few optional keys are
 * left out of output when null. The only member with behavior, Update, looks the record up again
 * by its Guid through the service held by a ProfileDataHelper and passes the fetched object,
 * together with this instance, to CopyProperties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.Rso.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoData
	{
		/// <summary>
		/// Guid must already be set, because it is the only key passed to GetRso. The fetched
		/// object is neither kept nor returned, so Update has no effect beyond what CopyProperties
		/// does with the fetched instance and this one; the order of those two arguments decides
		/// which object can change.
		/// </summary>
		public void Update(ProfileDataHelper pdf)
		{
			RsoData rso = pdf.Service.GetRso(this.Guid);
			rso.CopyProperties(this);
		}

		[JsonProperty("guid")]
		public string Guid { get; set; }

		/// <summary>
		/// A plain long, so a missing key leaves it at 0; RsoEdit and RsoEditResult use the same
		/// lastUpdate key.
		/// </summary>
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
		/// SignDate, EffectiveDate and EndDate are non-nullable, so a key absent from the payload
		/// leaves default(DateTime). ProlongToDate and TerminationDate further down stay null in
		/// that case.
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

		[JsonProperty("terminationReason")]
		public TerminationReason TerminationReason { get; set; }

		[JsonProperty("rsoGuid")]
		public string RsoGuid { get; set; }

		[JsonProperty("rsoRootGuid")]
		public string RsoRootGuid { get; set; }

		[JsonProperty("rsoServiceList")]
		public List<RsoServiceList> RsoServiceList { get; set; }

		[JsonProperty("billingDeadlineMonths")]
		public DeadlineMonths BillingDeadlineMonths { get; set; }

		[JsonProperty("paymentDeadlineMonths")]
		public DeadlineMonths PaymentDeadlineMonths { get; set; }

		[JsonProperty("informationDeadlineMonths")]
		public DeadlineMonths InformationDeadlineMonths { get; set; }

		[JsonProperty("nextMonthFrom")]
		public bool NextMonthFrom { get; set; }

		[JsonProperty("nextMonthTo")]
		public bool NextMonthTo { get; set; }

		[JsonProperty("agreementBaseTypes")]
		public AgreementBaseType[] AgreementBaseTypes { get; set; }

		[JsonProperty("attachmentList")]
		public FileDetails[] AttachmentList { get; set; }

		[JsonProperty("hasNoPaperOrElectronicDocument")]
		public bool HasNoPaperOrElectronicDocument { get; set; }

		/// <summary>
		/// Newtonsoft matches each key string against the payload by its exact letters, ignoring
		/// only case, so fromManagemenAgreement and oneTimePaymentWihoutAccount must keep their
		/// current spelling to bind.
		/// </summary>
		[JsonProperty("fromManagemenAgreement")]
		public bool FromManagemenAgreement { get; set; }

		[JsonProperty("fromRAO")]
		public bool FromRAO { get; set; }

		[JsonProperty("feedModesRequired")]
		public bool FeedModesRequired { get; set; }

		[JsonProperty("metricsByAgreement")]
		public bool MetricsByAgreement { get; set; }

		[JsonProperty("volumeByAgreement")]
		public bool VolumeByAgreement { get; set; }

		[JsonProperty("volumeDeterminedByMeasurement")]
		public bool VolumeDeterminedByMeasurement { get; set; }

		[JsonProperty("regionCode")]
		public string RegionCode { get; set; }

		[JsonProperty("oneTimePaymentWihoutAccount")]
		public bool OneTimePaymentWihoutAccount { get; set; }

		[JsonProperty("externalUpdateComplete")]
		public bool ExternalUpdateComplete { get; set; }

		[JsonProperty("undefinedPeriodOrNoFinishDate")]
		public bool UndefinedPeriodOrNoFinishDate { get; set; }

		/// <summary>
		/// A nullable enum with StringEnumConverter: a JSON null or a missing key gives null, while
		/// a name the enum lacks makes deserialization throw. RsoInfo reads the same key as a plain
		/// string instead.
		/// </summary>
		[JsonProperty("ownerByHouseType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public OwnerByHouseType? OwnerByHouseType { get; set; }

		[JsonProperty("specifyOwner")]
		public bool SpecifyOwner { get; set; }

		[JsonProperty("organizationCardDTO")]
		public CardDTO OrganizationCardDTO { get; set; }

		/// <summary>
		/// The type is fully qualified so that the Rso.Enums type is bound whatever the imported
		/// Person and Enums namespaces declare. Because it is non-nullable, a missing key leaves
		/// the enum's default value.
		/// </summary>
		[JsonProperty("personType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public GisGkhHttp.Model.Rso.Enums.PersonType PersonType { get; set; }

		[JsonProperty("ownerType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public OwnerType? OwnerType { get; set; }

		/// <summary>
		/// NullValueHandling.Ignore drops this key from serialized output when null.
		/// ManagementOrganizationGuid, PersonGuid, the two meter-read period members and
		/// MkdOwnerType do the same. Their root-guid counterparts have no such setting, so they
		/// follow the serializer's default null handling.
		/// </summary>
		[JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string OrganizationGuid { get; set; }

		[JsonProperty("organizationRootGuid")]
		public string OrganizationRootGuid { get; set; }

		[JsonProperty("replicationStatus")]
		public string ReplicationStatus { get; set; }

		[JsonProperty("commercialResourceAccounting")]
		public CommercialResourceAccounting? CommercialResourceAccounting { get; set; }

		[JsonProperty("managementOrganizationGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string ManagementOrganizationGuid { get; set; }

		[JsonProperty("managementOrganizationRootGuid")]
		public string ManagementOrganizationRootGuid { get; set; }

		[JsonProperty("rsoCardDTO")]
		public CardDTO RsoCardDTO { get; set; }

		[JsonProperty("managementOrganizationCardDTO")]
		public CardDTO ManagementOrganizationCardDTO { get; set; }

		[JsonProperty("meterReadDeliveryPeriodFrom", NullValueHandling = NullValueHandling.Ignore)]
		public int? MeterReadDeliveryPeriodFrom { get; set; }

		[JsonProperty("personGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string PersonGuid { get; set; }

		[JsonProperty("personRootGuid")]
		public string PersonRootGuid { get; set; }

		[JsonProperty("person")]
		public RegistryPerson Person { get; set; }

		[JsonProperty("agreementServiceList")]
		public AgreementServiceList[] AgreementServiceList { get; set; }

		[JsonProperty("housesCount")]
		public int HousesCount { get; set; }

		[JsonProperty("prolongToDate")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? ProlongToDate { get; set; }

		[JsonProperty("meterReadDeliveryPeriodTo", NullValueHandling = NullValueHandling.Ignore)]
		public int? MeterReadDeliveryPeriodTo { get; set; }

		[JsonProperty("annulmentReason")]
		public string AnnulmentReason { get; set; }

		[JsonProperty("terminationDate")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? TerminationDate { get; set; }

		[JsonProperty("mkdOwnerType", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public MkdOwnerType? MkdOwnerType { get; set; }

		[JsonProperty("asyncInProgress")]
		public bool AsyncInProgress { get; set; }

		[JsonProperty("autoProlongation")]
		public bool AutoProlongation { get; set; }

		[JsonProperty("source")]
		public string Source { get; set; }

		/// <summary>
		/// Kept as a raw string, unlike the DateConverter-backed dates, so its text passes through
		/// unparsed.
		/// </summary>
		[JsonProperty("approveDate")]
		public string ApproveDate { get; set; }

		/// <summary>
		/// The nullable bools from here down keep an absent or null key, which reads as null, apart
		/// from an explicit false.
		/// </summary>
		[JsonProperty("commercialResourceAccountingByAgreement")]
		public bool? CommercialResourceAccountingByAgreement { get; set; }

		[JsonProperty("countHousesPuInfoPlacedByRso")]
		public int? CountHousesPuInfoPlacedByRso { get; set; }

		[JsonProperty("transferRightProducer")]
		public bool? TransferRightProducer { get; set; }

		[JsonProperty("createdWithinReorganization")]
		public bool? CreatedWithinReorganization { get; set; }

		[JsonProperty("houseRegionCode")]
		public string HouseRegionCode { get; set; }

		[JsonProperty("houseMultiRegion")]
		public bool? HouseMultiRegion { get; set; }
	}
}
