/*
 * Adds an apartment guid, accounts, sensor details and a transformation ratio to the shared edit
 * fields. It has the same members as MeteringDeviceIndividualApartment plus the ratio.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceCommonApartment : MeteringDeviceBase
    {

        [JsonProperty("apartmentGuid")]
        public string ApartmentGuid { get; set; }

        [JsonProperty("accounts")]
        public Account[] Accounts { get; set; }

        /// <summary>
        /// Sensor flags are always written. Their info strings go out as null when unset, since
        /// nothing here ignores nulls.
        /// </summary>
        [JsonProperty("hasTemperatureSensingElement")]
        public bool HasTemperatureSensingElement { get; set; }

        [JsonProperty("temperatureSensingElementInfo")]
        public string TemperatureSensingElementInfo { get; set; }

        [JsonProperty("hasPressureSensingElement")]
        public bool HasPressureSensingElement { get; set; }

        [JsonProperty("pressureSensingElementInfo")]
        public string PressureSensingElementInfo { get; set; }

        [JsonProperty("transformationRatio")]
        public string TransformationRatio { get; set; }
    }
}
