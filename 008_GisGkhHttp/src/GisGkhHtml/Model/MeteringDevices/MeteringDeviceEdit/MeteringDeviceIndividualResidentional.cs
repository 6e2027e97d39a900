/*
 * Adds accounts, temperature and pressure sensor details and a transformation ratio to the shared
 * edit fields. Unlike the apartment kinds, it carries no apartment guid.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceIndividualResidentional : MeteringDeviceBase
    {

        /// <summary>
        /// Like every property here, an unset accounts array is written as JSON null rather than
        /// omitted.
        /// </summary>
        [JsonProperty("accounts")]
        public Account[] Accounts { get; set; }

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
