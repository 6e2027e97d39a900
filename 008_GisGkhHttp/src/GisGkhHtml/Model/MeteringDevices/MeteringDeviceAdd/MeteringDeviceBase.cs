/*
 * Holds the fields shared by every device kind sent when a metering device is added. The class is
 * abstract, so it is only serialized through a derived kind such as MeteringDeviceCollective or
 * the apartment and residential kinds. Properties above installationDateTime are written even when
 * null; the last four are left out of the request when null.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd
{
    public abstract class MeteringDeviceBase
    {
        /// <summary>
        /// Without NullValueHandling.Ignore, an unset string or reference here goes out as JSON
        /// null instead of being omitted.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }

        [JsonProperty("deviceNumber")]
        public string DeviceNumber { get; set; }

        [JsonProperty("deviceBrand")]
        public string DeviceBrand { get; set; }

        [JsonProperty("deviceModelNumber")]
        public string DeviceModelNumber { get; set; }

        /// <summary>
        /// These four flags are bools and can never be null, so they are always written, as false
        /// when unset.
        /// </summary>
        [JsonProperty("isDeviceCorrect")]
        public bool IsDeviceCorrect { get; set; }

        [JsonProperty("isRemoteMeteringPossible")]
        public bool IsRemoteMeteringPossible { get; set; }

        [JsonProperty("mandatoryCalibration")]
        public bool MandatoryCalibration { get; set; }

        [JsonProperty("resourcesAmountIsDefinedByDevices")]
        public bool ResourcesAmountIsDefinedByDevices { get; set; }

        [JsonProperty("municipalResources")]
        public MunicipalResource2[] MunicipalResources { get; set; }

        [JsonProperty("baseMeteringList")]
        public BaseMeteringList[] BaseMeteringList { get; set; }

        /// <summary>
        /// From this property on, a null value is dropped from the request rather than sent as JSON
        /// null.
        /// </summary>
        [JsonProperty("installationDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeStamp InstallationDateTime { get; set; }

        [JsonProperty("electronicImageOfMeteringUnitInstallation", NullValueHandling = NullValueHandling.Ignore)]
        public ElectronicImageOfMeteringUnitInstallation[] ElectronicImageOfMeteringUnitInstallation { get; set; }

        [JsonProperty("remoteMeteringInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string RemoteMeteringInfo { get; set; }

        [JsonProperty("deviceTariffType", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceTariffType DeviceTariffType { get; set; }
    }
}
