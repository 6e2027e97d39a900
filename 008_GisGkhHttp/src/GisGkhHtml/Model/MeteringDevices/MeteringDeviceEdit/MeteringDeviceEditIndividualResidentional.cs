/*
 * Edit request for a MeteringDeviceIndividualResidentional, sharing the apartments path. Its
 * RootGuid reads straight from Device, which must therefore be assigned before that read.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceEditIndividualResidentional : MeteringDeviceEditBase
    {
        public MeteringDeviceEditIndividualResidentional()
        {
            URI = "/homemanagement/api/rest/services/devices/apartments";
        }

        [JsonIgnore]
        public override string RootGuid => Device.RootGuid;

        [JsonProperty("device")]
        public MeteringDeviceIndividualResidentional Device { get; set; }
    }
}
