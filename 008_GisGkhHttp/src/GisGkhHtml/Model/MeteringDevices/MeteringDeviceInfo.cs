/*
 * Models a metering device summary and the search result that wraps an array of them, for reading
 * and writing with Newtonsoft.Json. Most flags are bool?, so a missing or null key stays null and
 * is distinct from false. Status is the one field mapped to an enum, through StringEnumConverter.
 * Houses and apartments are arrays, so one device can carry several of each.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using GisGkhHttp.Model.Device.Enums;

namespace GisGkhHtml.Model.MeteringDevices
{
    public class MeteringDeviceInfo
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        /// <summary>
        /// Typed object, unlike the bool in MeteringDeviceData, so any JSON value including null is
        /// accepted.
        /// </summary>
        [JsonProperty("active")] 
        public object Active { get; set; }

        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }

        [JsonProperty("organizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty("deviceNumber")]
        public string DeviceNumber { get; set; }

        [JsonProperty("municipalResources")]
        public MunicipalResource[] MunicipalResources { get; set; }

        [JsonProperty("rooms")]
        public Room[] Rooms { get; set; }

        /// <summary>
        /// StringEnumConverter reads the enum from its member name (or a number) and writes the
        /// name, and an unknown name throws. NullValueHandling.Ignore makes a JSON null skip the
        /// setter, leaving default(DeviceStatus), the value 0. Since the enum is non-nullable it is
        /// always written.
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public DeviceStatus Status { get; set; }

        [JsonProperty("isDeviceCorrect")]
        public bool? IsDeviceCorrect { get; set; }

        [JsonProperty("deviceTariffType")]
        public DeviceTariffType DeviceTariffType { get; set; }

        /// <summary>
        /// Kept as an unparsed string; compare or parse it before use.
        /// </summary>
        [JsonProperty("calibrationPlanDate")]
        public string CalibrationPlanDate { get; set; }

        [JsonProperty("calibrationPlanDateHasCome")]
        public bool? CalibrationPlanDateHasCome { get; set; }

        [JsonProperty("isRemoteMeteringPossible")]
        public bool? IsRemoteMeteringPossible { get; set; }

        [JsonProperty("isDeviceMeteringExists")]
        public bool? IsDeviceMeteringExists { get; set; }

        [JsonProperty("isDeviceControlMeteringExists")]
        public bool? IsDeviceControlMeteringExists { get; set; }

        [JsonProperty("deviceMeteringStatus")]
        public string DeviceMeteringStatus { get; set; }

        [JsonProperty("isChangePeriodRelevant")]
        public bool? IsChangePeriodRelevant { get; set; }

        [JsonProperty("lastEvent")]
        public Event LastEvent { get; set; }

        [JsonProperty("deviceOwner")]
        public string DeviceOwner { get; set; }

        [JsonProperty("installationPlace")]
        public string InstallationPlace { get; set; }

        [JsonProperty("resourcesAmountIsDefinedByDevices")]
        public bool? ResourcesAmountIsDefinedByDevices { get; set; }

        [JsonProperty("deviceAlreadyLinkedForAllResources")]
        public bool? DeviceAlreadyLinkedForAllResources { get; set; }

        [JsonProperty("isLinkWithAnotherDeviceExists")]
        public bool? IsLinkWithAnotherDeviceExists { get; set; }

        [JsonProperty("enterDeviceMeteringPossible")]
        public bool? EnterDeviceMeteringPossible { get; set; }

        [JsonProperty("currentMeteringPeriod")]
        public object CurrentMeteringPeriod { get; set; }

        [JsonProperty("volumeAutoCalc")]
        public object VolumeAutoCalc { get; set; }

        [JsonProperty("groupOperationType")]
        public object GroupOperationType { get; set; }

        [JsonProperty("houses")]
        public House[] Houses { get; set; }

        [JsonProperty("apartments")]
        public Apartment[] Apartments { get; set; }

        [JsonProperty("associatedWithMultipleHousingObjects")]
        public object AssociatedWithMultipleHousingObjects { get; set; }

        [JsonProperty("addedDuringResponsibilityTransfer")]
        public object AddedDuringResponsibilityTransfer { get; set; }
    }

    /// <summary>
    /// Items is null when the items key is missing or null, so guard against null before iterating
    /// it. The two reporting-period fields are object-typed and keep their raw JSON values.
    /// </summary>
    public class MeteringDeviceSearchResult
    {
        [JsonProperty("apartmentDeviceMeteringReportingPeriods")]
        public object ApartmentDeviceMeteringReportingPeriods { get; set; }

        [JsonProperty("items")]
        public MeteringDeviceInfo[] Items { get; set; }

        [JsonProperty("houseDeviceMeteringReportingPeriods")]
        public object HouseDeviceMeteringReportingPeriods { get; set; }
    }

}
