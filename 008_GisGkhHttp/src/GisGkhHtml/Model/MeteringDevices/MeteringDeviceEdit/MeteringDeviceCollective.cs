/*
 * Adds only a transformation ratio string to the shared edit-device fields.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class MeteringDeviceCollective : MeteringDeviceBase
    {

        [JsonProperty("transformationRatio")]
        public string TransformationRatio { get; set; }
    }
}
