/*
 * Adds the dates, calibration interval, sensor details, installation place and transformation
 * ratio of a collective device to the shared add-device fields. Its sealing, last calibration,
 * interval and plan-date properties are always written, null included. In the apartment kinds, the
 * same four properties are dropped when null.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd
{
    public class MeteringDeviceCollective : MeteringDeviceBase
    {

        /// <summary>
        /// This property and the next three lack the Ignore setting, so a missing one is sent as
        /// JSON null.
        /// </summary>
        [JsonProperty("sealingDateTime")]
        public DateTimeStamp SealingDateTime { get; set; }

        [JsonProperty("lastCalibrationDateTime")]
        public DateTimeStamp LastCalibrationDateTime { get; set; }

        [JsonProperty("deviceCalibrationInterval")]
        public DeviceCalibrationInterval DeviceCalibrationInterval { get; set; }

        [JsonProperty("calibrationPlanDateTime")]
        public DateTimeStamp CalibrationPlanDateTime { get; set; }

        [JsonProperty("operationDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeStamp OperationDateTime { get; set; }

        /// <summary>
        /// Both sensor flags are bools and never null, so the Ignore setting does not keep them out
        /// and false is sent when they are unset. The sensor info strings that follow are dropped
        /// when null.
        /// </summary>
        [JsonProperty("hasTemperatureSensingElement", NullValueHandling = NullValueHandling.Ignore)]
        public bool HasTemperatureSensingElement { get; set; }

        [JsonProperty("hasPressureSensingElement", NullValueHandling = NullValueHandling.Ignore)]
        public bool HasPressureSensingElement { get; set; }

        [JsonProperty("temperatureSensingElementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string TemperatureSensingElementInfo { get; set; }

        [JsonProperty("pressureSensingElementInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string PressureSensingElementInfo { get; set; }

        [JsonProperty("installationPlace", NullValueHandling = NullValueHandling.Ignore)]
        public string InstallationPlace { get; set; }

        [JsonProperty("transformationRatio", NullValueHandling = NullValueHandling.Ignore)]
        public string TransformationRatio { get; set; }
    }
}
