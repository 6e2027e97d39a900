/*
 * Abstract root of edit requests. Each subclass supplies an endpoint path and a RootGuid, both
 * kept out of the JSON body.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public abstract class MeteringDeviceEditBase
    {
        [JsonIgnore]
        public abstract string RootGuid { get; }

        [JsonIgnore]
        public string URI { get; set; }
    }
}
