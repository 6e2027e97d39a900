/*
 * Adds an operation date, accounts, calibration dates, installation place and transformation ratio
 * to the shared add-device fields. Unlike the apartment kinds, it has no apartment guid.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd
{
    public class MeteringDeviceIndividualResidentional : MeteringDeviceBase
    {

        [JsonProperty("operationDateTime")]
        public DateTimeStamp OperationDateTime { get; set; }

        [JsonProperty("accounts")]
        public Account[] Accounts { get; set; }

        [JsonProperty("sealingDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeStamp SealingDateTime { get; set; }

        [JsonProperty("lastCalibrationDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeStamp LastCalibrationDateTime { get; set; }

        [JsonProperty("deviceCalibrationInterval", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceCalibrationInterval DeviceCalibrationInterval { get; set; }

        [JsonProperty("calibrationPlanDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeStamp CalibrationPlanDateTime { get; set; }

        /// <summary>
        /// Installation place and transformation ratio appear only here and in the collective kind
        /// among the add models, and both are omitted when null.
        /// </summary>
        [JsonProperty("installationPlace", NullValueHandling = NullValueHandling.Ignore)]
        public string InstallationPlace { get; set; }

        [JsonProperty("transformationRatio", NullValueHandling = NullValueHandling.Ignore)]
        public string TransformationRatio { get; set; }
    }
}
