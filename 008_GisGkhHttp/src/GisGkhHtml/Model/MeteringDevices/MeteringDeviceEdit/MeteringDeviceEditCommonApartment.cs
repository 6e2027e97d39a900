/*
 * Edit request for a common apartment device. The constructor points URI at the apartments path,
 * and RootGuid reads Device.RootGuid, so Device must be set first.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceEditCommonApartment : MeteringDeviceEditBase
    {
        public MeteringDeviceEditCommonApartment()
        {
            URI = "/homemanagement/api/rest/services/devices/apartments";
        }

        [JsonIgnore]
        public override string RootGuid => Device.RootGuid;

        [JsonProperty("device")]
        public MeteringDeviceCommonApartment Device { get; set; }
    }
}
