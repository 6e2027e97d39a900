/*
 * Describes one metering device record read from JSON. It carries identity and version fields, the
 * owning organization, the location (house, apartment, rooms) and device numbers. It also holds
 * installation, sealing and calibration dates, linked accounts and resources, base readings,
 * sensor flags and status. The class only maps camelCase keys to properties and has no behaviour.
 * Most flags are plain bool, so a missing key reads as false and a JSON null fails
 * deserialization, while object-typed fields accept any JSON value unchanged.
 */
using System;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices
{
    /// <summary>
    /// Makes different nullability choices from MeteringDeviceInfo: Active and the is… flags are
    /// bool here but bool? or object there, so JSON with null flags deserializes into
    /// MeteringDeviceInfo but throws here.
    /// </summary>
    public class MeteringDeviceData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        /// <summary>
        /// versionNumber is a string, so a numeric JSON value is read as its text.
        /// </summary>
        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }

        /// <summary>
        /// Nullable long keeps a JSON null as null and holds values beyond int range.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("organizationRegistryRootGuid")]
        public string OrganizationRegistryRootGuid { get; set; }

        [JsonProperty("organizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("apartment")]
        public Apartment Apartment { get; set; }

        /// <summary>
        /// The key here is roomRefList, whereas MeteringDeviceInfo reads rooms. House and apartment
        /// are single objects here but arrays there, so one JSON shape cannot fill these fields in
        /// both classes.
        /// </summary>
        [JsonProperty("roomRefList")]
        public Room[] RoomRefList { get; set; }

        [JsonProperty("houseType")]
        public object HouseType { get; set; }

        [JsonProperty("collectiveDevice")]
        public object CollectiveDevice { get; set; }

        [JsonProperty("deviceNumber")]
        public string DeviceNumber { get; set; }

        [JsonProperty("deviceNumberGisHcs")]
        public string DeviceNumberGisHcs { get; set; }

        [JsonProperty("deviceBrand")]
        public string DeviceBrand { get; set; }

        [JsonProperty("deviceModelNumber")]
        public string DeviceModelNumber { get; set; }

        /// <summary>
        /// Installation, operation, sealing, last calibration and planned calibration all use
        /// DateTimeStamp, while MeteringDeviceInfo keeps its planned calibration date as a plain
        /// string.
        /// </summary>
        [JsonProperty("installationDateTime")]
        public DateTimeStamp InstallationDateTime { get; set; }

        [JsonProperty("operationDateTime")]
        public DateTimeStamp OperationDateTime { get; set; }

        [JsonProperty("sealingDateTime")]
        public DateTimeStamp SealingDateTime { get; set; }

        [JsonProperty("isDeviceCorrect")]
        public bool IsDeviceCorrect { get; set; }

        [JsonProperty("isRemoteMeteringPossible")]
        public bool IsRemoteMeteringPossible { get; set; }

        [JsonProperty("remoteMeteringInfo")]
        public string RemoteMeteringInfo { get; set; }

        [JsonProperty("mandatoryCalibration")]
        public bool MandatoryCalibration { get; set; }

        [JsonProperty("lastCalibrationDateTime")]
        public DateTimeStamp LastCalibrationDateTime { get; set; }

        [JsonProperty("deviceCalibrationInterval")]
        public DeviceCalibrationInterval DeviceCalibrationInterval { get; set; }

        [JsonProperty("calibrationPlanDateTime")]
        public DateTimeStamp CalibrationPlanDateTime { get; set; }

        [JsonProperty("accounts")]
        public Account[] Accounts { get; set; }

        [JsonProperty("municipalResources")]
        public MunicipalResource[] MunicipalResources { get; set; }

        [JsonProperty("deviceTariffType")]
        public DeviceTariffType DeviceTariffType { get; set; }

        [JsonProperty("transformationRatio")]
        public string TransformationRatio { get; set; }

        [JsonProperty("baseMeteringList")]
        public BaseMeteringList[] BaseMeteringList { get; set; }

        [JsonProperty("hasTemperatureSensingElement")]
        public bool HasTemperatureSensingElement { get; set; }

        [JsonProperty("temperatureSensingElementInfo")]
        public object TemperatureSensingElementInfo { get; set; }

        [JsonProperty("hasPressureSensingElement")]
        public bool HasPressureSensingElement { get; set; }

        [JsonProperty("pressureSensingElementInfo")]
        public object PressureSensingElementInfo { get; set; }

        /// <summary>
        /// Elements of the project images are object, so each stays a raw JSON value, while the
        /// installation images deserialize into a typed array.
        /// </summary>
        [JsonProperty("electronicImageOfMeteringUnitProject")]
        public object[] ElectronicImageOfMeteringUnitProject { get; set; }

        [JsonProperty("electronicImageOfMeteringUnitInstallation")]
        public ElectronicImageOfMeteringUnitInstallation[] ElectronicImageOfMeteringUnitInstallation { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("archivingDateTime")]
        public object ArchivingDateTime { get; set; }

        [JsonProperty("archivingReason")]
        public object ArchivingReason { get; set; }

        [JsonProperty("calibrationHistory")]
        public CalibrationHistory CalibrationHistory { get; set; }

        [JsonProperty("calibrationPlanDateHasCome")]
        public bool CalibrationPlanDateHasCome { get; set; }

        [JsonProperty("isDeviceMeteringExists")]
        public bool IsDeviceMeteringExists { get; set; }

        [JsonProperty("isDeviceControlMeteringExists")]
        public bool IsDeviceControlMeteringExists { get; set; }

        [JsonProperty("isChangePeriodRelevant")]
        public bool IsChangePeriodRelevant { get; set; }

        [JsonProperty("hasOnlyBaseMetering")]
        public bool HasOnlyBaseMetering { get; set; }

        [JsonProperty("lastEvent")]
        public Event LastEvent { get; set; }

        [JsonProperty("deviceOwner")]
        public string DeviceOwner { get; set; }

        [JsonProperty("installationPlace")]
        public object InstallationPlace { get; set; }

        [JsonProperty("resourcesAmountIsDefinedByDevices")]
        public bool ResourcesAmountIsDefinedByDevices { get; set; }

        /// <summary>
        /// These two flags are object here but bool? in MeteringDeviceInfo, so a value copied
        /// between the classes needs a type check first.
        /// </summary>
        [JsonProperty("deviceAlreadyLinkedForAllResources")]
        public object DeviceAlreadyLinkedForAllResources { get; set; }

        [JsonProperty("isLinkWithAnotherDeviceExists")]
        public object IsLinkWithAnotherDeviceExists { get; set; }
    }
}
