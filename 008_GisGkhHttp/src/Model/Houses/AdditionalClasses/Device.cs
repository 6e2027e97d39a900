/*
 * Device maps one metering-device record from JSON onto C# properties through Newtonsoft's
 * JsonProperty attributes. Only a few members are strongly typed: string identifiers, the flag
 * CalibrationPlanDateHasCome, a nested DeviceType object and an array of MunicipalResource
 * entries. The rest are object, so Newtonsoft stores whatever token arrives: JSON objects and
 * arrays become JObject and JArray, and primitives become boxed values. Code reading those object
 * members has to check the runtime type before casting.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class Device
	{
		[JsonProperty("active")]
		public object Active { get; set; }

		[JsonProperty("addedDuringResponsibilityTransfer")]
		public object AddedDuringResponsibilityTransfer { get; set; }

		/// <summary>
		/// Apartment and Apartments, like House and Houses below, are all kept as object, so the
		/// single and plural forms can each hold any JSON shape, including null.
		/// </summary>
		[JsonProperty("apartment")]
		public object Apartment { get; set; }

		[JsonProperty("apartments")]
		public object Apartments { get; set; }

		[JsonProperty("associatedWithMultipleHousingObjects")]
		public object AssociatedWithMultipleHousingObjects { get; set; }

		[JsonProperty("calibrationPlanDate")]
		public string CalibrationPlanDate { get; set; }

		/// <summary>
		/// This is declared as bool rather than bool?, so a JSON null fails deserialization and an
		/// absent key reads as false.
		/// </summary>
		[JsonProperty("calibrationPlanDateHasCome")]
		public bool CalibrationPlanDateHasCome { get; set; }

		[JsonProperty("createDate")]
		public object CreateDate { get; set; }

		[JsonProperty("currentMeteringPeriod")]
		public object CurrentMeteringPeriod { get; set; }

		[JsonProperty("deviceAlreadyLinkedForAllResources")]
		public object DeviceAlreadyLinkedForAllResources { get; set; }

		[JsonProperty("deviceMeteringStatus")]
		public object DeviceMeteringStatus { get; set; }

		[JsonProperty("deviceNumber")]
		public string DeviceNumber { get; set; }

		[JsonProperty("deviceOwner")]
		public object DeviceOwner { get; set; }

		[JsonProperty("deviceTariffType")]
		public object DeviceTariffType { get; set; }

		/// <summary>
		/// The nested object is deserialized into DeviceType; a JSON null or a missing key leaves
		/// this property null, so check it before reading its fields.
		/// </summary>
		[JsonProperty("deviceType")]
		public DeviceType DeviceType { get; set; }

		[JsonProperty("enterDeviceMeteringPossible")]
		public object EnterDeviceMeteringPossible { get; set; }

		[JsonProperty("groupOperationType")]
		public object GroupOperationType { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("house")]
		public object House { get; set; }

		[JsonProperty("houses")]
		public object Houses { get; set; }

		[JsonProperty("installationPlace")]
		public object InstallationPlace { get; set; }

		[JsonProperty("isChangePeriodRelevant")]
		public object IsChangePeriodRelevant { get; set; }

		[JsonProperty("isDeviceControlMeteringExists")]
		public object IsDeviceControlMeteringExists { get; set; }

		[JsonProperty("isDeviceCorrect")]
		public object IsDeviceCorrect { get; set; }

		[JsonProperty("isDeviceMeteringExists")]
		public object IsDeviceMeteringExists { get; set; }

		[JsonProperty("isLinkWithAnotherDeviceExists")]
		public object IsLinkWithAnotherDeviceExists { get; set; }

		[JsonProperty("isRemoteMeteringPossible")]
		public object IsRemoteMeteringPossible { get; set; }

		[JsonProperty("lastEvent")]
		public object LastEvent { get; set; }

		[JsonProperty("lastUpdateDate")]
		public object LastUpdateDate { get; set; }

		[JsonProperty("lastUpdateUnixTime")]
		public object LastUpdateUnixTime { get; set; }

		/// <summary>
		/// Each array element becomes a MunicipalResource; a null or missing key yields a null
		/// array, while an empty JSON array yields a zero-length array.
		/// </summary>
		[JsonProperty("municipalResources")]
		public MunicipalResource[] MunicipalResources { get; set; }

		[JsonProperty("organizationGuid")]
		public object OrganizationGuid { get; set; }

		[JsonProperty("organizationName")]
		public object OrganizationName { get; set; }

		[JsonProperty("readOnly")]
		public object ReadOnly { get; set; }

		[JsonProperty("resourcesAmountIsDefinedByDevices")]
		public object ResourcesAmountIsDefinedByDevices { get; set; }

		[JsonProperty("rooms")]
		public object Rooms { get; set; }

		[JsonProperty("rootGuid")]
		public string RootGuid { get; set; }

		[JsonProperty("status")]
		public string Status { get; set; }

		[JsonProperty("versionNumber")]
		public object VersionNumber { get; set; }

		[JsonProperty("volumeAutoCalc")]
		public object VolumeAutoCalc { get; set; }
	}
}
