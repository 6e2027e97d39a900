/*
 * Adds an apartment guid, room guids, accounts, sensor details and a transformation ratio to the
 * shared edit fields. It is the only kind that carries room guids.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceRoom : MeteringDeviceBase
    {

        [JsonProperty("apartmentGuid")]
        public string ApartmentGuid { get; set; }

        /// <summary>
        /// Several room guids can be listed alongside the single apartment guid. A null array is
        /// written as JSON null.
        /// </summary>
        [JsonProperty("roomGuids")]
        public string[] RoomGuids { get; set; }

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
