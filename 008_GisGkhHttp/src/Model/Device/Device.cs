/*
 * Models one metering-device record for Newtonsoft.Json, binding each property to a fixed
 * camelCase JSON key through JsonProperty. Every property carries NullValueHandling.Ignore. When
 * writing, null references and empty nullable values are left out; when reading, a JSON null is
 * skipped so the property keeps its default. Nested data comes from sibling model types, including
 * the House and Apartment records defined with the address types, the InfoDateTime dates and the
 * calibration, account and resource entries. Loosely shaped fields are typed object and keep
 * whatever untyped form Newtonsoft builds for them. Only Status and InstallationPlace name a
 * converter, which turns their enum values into member names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Device.Enums;


using System;

namespace GisGkhHttp.Model.Device
{
            /// <summary>
            /// Has no constructors, methods or defaults, so every reference-typed or nullable
            /// property starts as null and stays null until deserialization or the caller sets it.
            /// Code reading a deserialized Device must expect null for any key the payload omitted.
            /// </summary>
            public class Device
            {
                        /// <summary>
                        /// Room, house and apartment links exist both as single GUID strings and as
                        /// GUID arrays. Nothing here keeps the two forms in step, so either may be
                        /// filled without the other, and each is written only when non-null.
                        /// </summary>
                        [JsonProperty("roomGuids", NullValueHandling = NullValueHandling.Ignore)]
                        public string[] RoomGuids { get; set; }

                        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string HouseGuid { get; set; }

                        [JsonProperty("apartmentGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string ApartmentGuid { get; set; }

                        [JsonProperty("houseGuids", NullValueHandling = NullValueHandling.Ignore)]
                        public string[] HouseGuids { get; set; }

                        [JsonProperty("apartmentGuids", NullValueHandling = NullValueHandling.Ignore)]
                        public string[] ApartmentGuids { get; set; }

                        /// <summary>
                        /// Guid, RootGuid and VersionNumber are plain strings; nothing parses or
                        /// checks their format, so whatever text the payload holds passes through
                        /// unchanged.
                        /// </summary>
                        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
                        public string Guid { get; set; }

                        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string RootGuid { get; set; }

                        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
                        public string VersionNumber { get; set; }

                        /// <summary>
                        /// Non-nullable long, so the Ignore setting has no effect on writing: the
                        /// value is always emitted, as 0 when never set. A missing or null key on
                        /// reading also leaves 0, which cannot be told apart from a real zero.
                        /// </summary>
                        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
                        public long LastUpdateUnixTime { get; set; }

                        /// <summary>
                        /// Kept as the raw string from the payload; no date conversion happens,
                        /// unlike the InfoDateTime properties further down.
                        /// </summary>
                        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
                        public string LastUpdateDate { get; set; }

                        /// <summary>
                        /// Typed object, so any JSON shape here is held in Newtonsoft's untyped
                        /// form, a boxed primitive or a JToken, and is written back as it was read.
                        /// </summary>
                        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
                        public object CreateDate { get; set; }

                        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
                        public object ReadOnly { get; set; }

                        /// <summary>
                        /// Nullable so that an absent value stays distinct from false, and a null
                        /// is left out on writing. The other bool? flags below follow the same
                        /// rule.
                        /// </summary>
                        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? Active { get; set; }

                        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string OrganizationGuid { get; set; }

                        [JsonProperty("organizationRegistryRootGuid", NullValueHandling = NullValueHandling.Ignore)]
                        public string OrganizationRegistryRootGuid { get; set; }

                        [JsonProperty("organizationName", NullValueHandling = NullValueHandling.Ignore)]
                        public string OrganizationName { get; set; }

                        /// <summary>
                        /// No converter attribute, unlike Status and InstallationPlace, so this
                        /// value and DeviceTariffType use the serializer's default handling for
                        /// their types.
                        /// </summary>
                        [JsonProperty("deviceType", NullValueHandling = NullValueHandling.Ignore)]
                        public DeviceType DeviceType { get; set; }

                        [JsonProperty("roomRefList", NullValueHandling = NullValueHandling.Ignore)]
                        public RoomRef[] RoomRefList { get; set; }

                        /// <summary>
                        /// Typed object even though a HouseType class exists among the address
                        /// types. Only House.HouseType uses that class, so this field is never
                        /// parsed into it.
                        /// </summary>
                        [JsonProperty("houseType", NullValueHandling = NullValueHandling.Ignore)]
                        public object HouseType { get; set; }

                        [JsonProperty("collectiveDevice", NullValueHandling = NullValueHandling.Ignore)]
                        public object CollectiveDevice { get; set; }

                        [JsonProperty("deviceNumber", NullValueHandling = NullValueHandling.Ignore)]
                        public string DeviceNumber { get; set; }

                        [JsonProperty("deviceNumberGisHcs", NullValueHandling = NullValueHandling.Ignore)]
                        public string DeviceNumberGisHcs { get; set; }

                        [JsonProperty("deviceBrand", NullValueHandling = NullValueHandling.Ignore)]
                        public string DeviceBrand { get; set; }

                        [JsonProperty("deviceModelNumber", NullValueHandling = NullValueHandling.Ignore)]
                        public string DeviceModelNumber { get; set; }

                        /// <summary>
                        /// InstallationDateTime, OperationDateTime and SealingDateTime share the
                        /// InfoDateTime type with the calibration and archiving dates below; each
                        /// is null when its key is absent.
                        /// </summary>
                        [JsonProperty("installationDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public InfoDateTime InstallationDateTime { get; set; }

                        [JsonProperty("operationDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public InfoDateTime OperationDateTime { get; set; }

                        [JsonProperty("sealingDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public InfoDateTime SealingDateTime { get; set; }

                        [JsonProperty("isDeviceCorrect", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? IsDeviceCorrect { get; set; }

                        [JsonProperty("isRemoteMeteringPossible", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? IsRemoteMeteringPossible { get; set; }

                        [JsonProperty("remoteMeteringInfo", NullValueHandling = NullValueHandling.Ignore)]
                        public string RemoteMeteringInfo { get; set; }

                        [JsonProperty("mandatoryCalibration", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? MandatoryCalibration { get; set; }

                        [JsonProperty("lastCalibrationDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public InfoDateTime LastCalibrationDateTime { get; set; }

                        [JsonProperty("deviceCalibrationInterval", NullValueHandling = NullValueHandling.Ignore)]
                        public DeviceCalibrationInterval DeviceCalibrationInterval { get; set; }

                        [JsonProperty("calibrationPlanDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public InfoDateTime CalibrationPlanDateTime { get; set; }

                        [JsonProperty("accounts", NullValueHandling = NullValueHandling.Ignore)]
                        public Account[] Accounts { get; set; }

                        [JsonProperty("municipalResources", NullValueHandling = NullValueHandling.Ignore)]
                        public MunicipalResource[] MunicipalResources { get; set; }

                        [JsonProperty("deviceTariffType", NullValueHandling = NullValueHandling.Ignore)]
                        public DeviceTariffType DeviceTariffType { get; set; }

                        /// <summary>
                        /// Nullable double: a missing ratio stays null rather than 0 and is omitted
                        /// on writing, so code using it must handle null first.
                        /// </summary>
                        [JsonProperty("transformationRatio", NullValueHandling = NullValueHandling.Ignore)]
                        public double? TransformationRatio { get; set; }

                        [JsonProperty("baseMeteringList", NullValueHandling = NullValueHandling.Ignore)]
                        public BaseMetering[] BaseMeteringList { get; set; }

                        [JsonProperty("hasTemperatureSensingElement", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? HasTemperatureSensingElement { get; set; }

                        [JsonProperty("temperatureSensingElementInfo", NullValueHandling = NullValueHandling.Ignore)]
                        public string TemperatureSensingElementInfo { get; set; }

                        [JsonProperty("hasPressureSensingElement", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? HasPressureSensingElement { get; set; }

                        [JsonProperty("pressureSensingElementInfo", NullValueHandling = NullValueHandling.Ignore)]
                        public string PressureSensingElementInfo { get; set; }

                        /// <summary>
                        /// Arrays of untyped elements, each of which keeps Newtonsoft's raw form. A
                        /// null array is left out on writing, while an empty one is written as [].
                        /// </summary>
                        [JsonProperty("electronicImageOfMeteringUnitProject", NullValueHandling = NullValueHandling.Ignore)]
                        public object[] ElectronicImageOfMeteringUnitProject { get; set; }

                        [JsonProperty("electronicImageOfMeteringUnitInstallation", NullValueHandling = NullValueHandling.Ignore)]
                        public object[] ElectronicImageOfMeteringUnitInstallation { get; set; }

                        /// <summary>
                        /// StringEnumConverter reads and writes DeviceStatus by member name rather
                        /// than by number. Because the enum is non-nullable, it is always written,
                        /// as its zero value when never set. A JSON string naming no member makes
                        /// deserialization throw instead of being skipped.
                        /// </summary>
                        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
                        [JsonConverter(typeof(StringEnumConverter))]
                        public DeviceStatus Status { get; set; }

                        [JsonProperty("archivingDateTime", NullValueHandling = NullValueHandling.Ignore)]
                        public InfoDateTime ArchivingDateTime { get; set; }

                        [JsonProperty("archivingReason", NullValueHandling = NullValueHandling.Ignore)]
                        public ArchivingReason ArchivingReason { get; set; }

                        [JsonProperty("calibrationHistory", NullValueHandling = NullValueHandling.Ignore)]
                        public CalibrationHistory CalibrationHistory { get; set; }

                        [JsonProperty("calibrationPlanDateHasCome", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? CalibrationPlanDateHasCome { get; set; }

                        [JsonProperty("isDeviceMeteringExists", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? IsDeviceMeteringExists { get; set; }

                        [JsonProperty("isDeviceControlMeteringExists", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? IsDeviceControlMeteringExists { get; set; }

                        [JsonProperty("isChangePeriodRelevant", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? IsChangePeriodRelevant { get; set; }

                        [JsonProperty("hasOnlyBaseMetering", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? HasOnlyBaseMetering { get; set; }

                        [JsonProperty("lastEvent", NullValueHandling = NullValueHandling.Ignore)]
                        public LastEvent LastEvent { get; set; }

                        [JsonProperty("deviceOwner", NullValueHandling = NullValueHandling.Ignore)]
                        public string DeviceOwner { get; set; }

                        /// <summary>
                        /// Handled the same way as Status: written as a member name and always
                        /// present on output, since a non-nullable enum is never null.
                        /// </summary>
                        [JsonProperty("installationPlace", NullValueHandling = NullValueHandling.Ignore)]
                        [JsonConverter(typeof(StringEnumConverter))]
                        public InstallationPlaces InstallationPlace { get; set; }

                        [JsonProperty("resourcesAmountIsDefinedByDevices", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? ResourcesAmountIsDefinedByDevices { get; set; }

                        [JsonProperty("deviceAlreadyLinkedForAllResources", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? DeviceAlreadyLinkedForAllResources { get; set; }

                        [JsonProperty("isLinkWithAnotherDeviceExists", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? IsLinkWithAnotherDeviceExists { get; set; }

                        /// <summary>
                        /// The unarchive fields, GroupOperationType and
                        /// AddedDuringResponsibilityTransfer are untyped, so their contents are
                        /// neither validated nor converted.
                        /// </summary>
                        [JsonProperty("unarchiveReason", NullValueHandling = NullValueHandling.Ignore)]
                        public object UnarchiveReason { get; set; }

                        [JsonProperty("unarchiveDate", NullValueHandling = NullValueHandling.Ignore)]
                        public object UnarchiveDate { get; set; }

                        [JsonProperty("otherUnarchiveReason", NullValueHandling = NullValueHandling.Ignore)]
                        public object OtherUnarchiveReason { get; set; }

                        [JsonProperty("groupOperationType", NullValueHandling = NullValueHandling.Ignore)]
                        public object GroupOperationType { get; set; }

                        [JsonProperty("volumeAutoCalc", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? VolumeAutoCalc { get; set; }

                        [JsonProperty("associatedWithMultipleHousingObjects", NullValueHandling = NullValueHandling.Ignore)]
                        public bool? AssociatedWithMultipleHousingObjects { get; set; }

                        /// <summary>
                        /// Full House and Apartment records nested in the device. House entries
                        /// carry a typed Address, while Apartment entries keep their address
                        /// untyped.
                        /// </summary>
                        [JsonProperty("houses", NullValueHandling = NullValueHandling.Ignore)]
                        public House[] Houses { get; set; }

                        [JsonProperty("apartments", NullValueHandling = NullValueHandling.Ignore)]
                        public Apartment[] Apartments { get; set; }

                        /// <summary>
                        /// MonthYearPeriod and DatePeriod are separate properties; both may be
                        /// present at once, and nothing here checks one against the other.
                        /// </summary>
                        [JsonProperty("monthYearPeriod", NullValueHandling = NullValueHandling.Ignore)]
                        public MonthYearPeriod MonthYearPeriod { get; set; }

                        [JsonProperty("datePeriod", NullValueHandling = NullValueHandling.Ignore)]
                        public DatePeriod DatePeriod { get; set; }

                        [JsonProperty("addedDuringResponsibilityTransfer", NullValueHandling = NullValueHandling.Ignore)]
                        public object AddedDuringResponsibilityTransfer { get; set; }
            }
}
