/*
 * Adds an apartment guid, an operation date and linked accounts to the shared add-device fields.
 * It has the same members and null rules as MeteringDeviceIndividualApartment in this namespace.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd
{
    public class MeteringDeviceCommonApartment : MeteringDeviceBase
    {

        /// <summary>
        /// The apartment guid, operation date and accounts are always written. The sealing,
        /// calibration and plan dates below are left out when null.
        /// </summary>
        [JsonProperty("apartmentGuid")]
        public string ApartmentGuid { get; set; }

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
    }
}
