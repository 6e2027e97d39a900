/*
 * Links a device to a personal account by both its guid and its account number.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class Account
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }
    }
}
