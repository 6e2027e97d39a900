/*
 * Carries the full device record used by edit requests. The MeteringDeviceEdit wrappers send it
 * under the device key and expose its RootGuid as their own. No property here sets
 * NullValueHandling.Ignore, so every unset string or reference is written as JSON null and every
 * bool as false. Derived classes add the fields specific to each device kind.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceBase
    {
        /// <summary>
        /// Guid and RootGuid are separate values, and only RootGuid is read by the edit wrappers.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }

        [JsonProperty("deviceNumber")]
        public string DeviceNumber { get; set; }

        [JsonProperty("deviceNumberGisHcs")]
        public string DeviceNumberGisHcs { get; set; }

        [JsonProperty("deviceBrand")]
        public string DeviceBrand { get; set; }

        [JsonProperty("deviceModelNumber")]
        public string DeviceModelNumber { get; set; }

        /// <summary>
        /// All dates here use this namespace's DateTimeStamp, whose RawDateTime holds only a date
        /// string, so no time part is carried.
        /// </summary>
        [JsonProperty("sealingDateTime")]
        public DateTimeStamp SealingDateTime { get; set; }

        [JsonProperty("installationDateTime")]
        public DateTimeStamp InstallationDateTime { get; set; }

        [JsonProperty("operationDateTime")]
        public DateTimeStamp OperationDateTime { get; set; }

        [JsonProperty("electronicImageOfMeteringUnitInstallation")]
        public ElectronicImageOfMeteringUnitInstallation[] ElectronicImageOfMeteringUnitInstallation { get; set; }

        [JsonProperty("isDeviceCorrect")]
        public bool IsDeviceCorrect { get; set; }

        [JsonProperty("isRemoteMeteringPossible")]
        public bool IsRemoteMeteringPossible { get; set; }

        /// <summary>
        /// Дистанционное снятие
        /// </summary>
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

        [JsonProperty("resourcesAmountIsDefinedByDevices")]
        public bool ResourcesAmountIsDefinedByDevices { get; set; }

        /// <summary>
        /// In the edit models, installation place sits in the base class. In the add models, only
        /// the collective and residential kinds have it.
        /// </summary>
        [JsonProperty("installationPlace")]
        public string InstallationPlace { get; set; }

        [JsonProperty("municipalResources")]
        public MunicipalResource2[] MunicipalResources { get; set; }

        [JsonProperty("deviceTariffType")]
        public DeviceTariffType DeviceTariffType { get; set; }

        /// <summary>
        /// Each entry pairs a municipal resource with up to three reading strings.
        /// </summary>
        [JsonProperty("baseMeteringList")]
        public BaseMeteringList[] BaseMeteringList { get; set; }
    }
}
