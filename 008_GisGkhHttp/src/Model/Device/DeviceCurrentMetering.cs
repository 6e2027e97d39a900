/*
 * Maps one current meter reading: a device reference, up to three reading values, up to three
 * custom values, the reading date and the resource. DeviceRef, ValueDate and MunicipalResource
 * come from the MeterReadings namespace imported above. Every member ignores nulls, so unused
 * reading slots stay null and are left out when writing.
 */
using Newtonsoft.Json;
using GisGkhHtml.Model.MeteringDevices.MeterReadings;

namespace GisGkhHttp.Model.Device
{
    public class DeviceCurrentMetering
    {
        [JsonProperty("deviceRef", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceRef DeviceRef { get; set; }

        /// <summary>
        /// Three numbered slots are read independently of one another. Nothing here checks how many
        /// should be filled for a given device.
        /// </summary>
        [JsonProperty("metering1", NullValueHandling = NullValueHandling.Ignore)]
        public double? Metering1 { get; set; }

        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)]
        public double? Metering2 { get; set; }

        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)]
        public double? Metering3 { get; set; }

        [JsonProperty("valueDate", NullValueHandling = NullValueHandling.Ignore)]
        public ValueDate ValueDate { get; set; }

        [JsonProperty("municipalResource", NullValueHandling = NullValueHandling.Ignore)]
        public MunicipalResource MunicipalResource { get; set; }

        /// <summary>
        /// The custom values come from their own keys. The class does not relate them to Metering1
        /// through Metering3.
        /// </summary>
        [JsonProperty("customMetering1", NullValueHandling = NullValueHandling.Ignore)]
        public double? CustomMetering1 { get; set; }

        [JsonProperty("customMetering2", NullValueHandling = NullValueHandling.Ignore)]
        public double? CustomMetering2 { get; set; }

        [JsonProperty("customMetering3", NullValueHandling = NullValueHandling.Ignore)]
        public double? CustomMetering3 { get; set; }
    }
}
