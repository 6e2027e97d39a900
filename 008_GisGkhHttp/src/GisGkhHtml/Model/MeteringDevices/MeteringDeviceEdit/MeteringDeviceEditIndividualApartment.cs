/*
 * Edit request for an individual apartment device, sent to the apartments path. RootGuid
 * dereferences Device, so it fails with a NullReferenceException while Device is null.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceEditIndividualApartment : MeteringDeviceEditBase
    {
        public MeteringDeviceEditIndividualApartment()
        {
            URI = "/homemanagement/api/rest/services/devices/apartments";
        }

        [JsonIgnore]
        public override string RootGuid => Device.RootGuid;

        [JsonProperty("device")]
        public MeteringDeviceIndividualApartment Device { get; set; }
    }
}
