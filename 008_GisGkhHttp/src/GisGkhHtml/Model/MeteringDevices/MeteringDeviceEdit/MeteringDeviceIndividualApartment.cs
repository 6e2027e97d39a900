/*
 * Adds an apartment guid, accounts and temperature and pressure sensor details to the shared edit
 * fields. Unlike the common apartment kind, it has no transformation ratio.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceIndividualApartment : MeteringDeviceBase
    {

        [JsonProperty("apartmentGuid")]
        public string ApartmentGuid { get; set; }

        [JsonProperty("accounts")]
        public Account[] Accounts { get; set; }

        /// <summary>
        /// The flags are bools and always written. Each info string goes out as JSON null when
        /// unset.
        /// </summary>
        [JsonProperty("hasTemperatureSensingElement")]
        public bool HasTemperatureSensingElement { get; set; }

        [JsonProperty("temperatureSensingElementInfo")]
        public string TemperatureSensingElementInfo { get; set; }

        [JsonProperty("hasPressureSensingElement")]
        public bool HasPressureSensingElement { get; set; }

        [JsonProperty("pressureSensingElementInfo")]
        public string PressureSensingElementInfo { get; set; }
    }
}
