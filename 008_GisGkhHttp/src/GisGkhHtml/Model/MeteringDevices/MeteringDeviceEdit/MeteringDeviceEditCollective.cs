/*
 * Edit request for a collective device. It is the only wrapper whose constructor uses the houses
 * path; the others use the apartments path.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceEditCollective : MeteringDeviceEditBase
    {
        public MeteringDeviceEditCollective()
        {
            URI = "/homemanagement/api/rest/services/devices/houses";
        }

        /// <summary>
        /// Reads through to Device, so Device must be set before RootGuid is used, or a
        /// NullReferenceException is thrown.
        /// </summary>
        [JsonIgnore]
        public override string RootGuid => Device.RootGuid;

        [JsonProperty("device")]
        public MeteringDeviceCollective Device { get; set; }

        [JsonProperty("needToVerifyTheProvisionOfResources")]
        public bool NeedToVerifyTheProvisionOfResources { get; set; }
    }
}
