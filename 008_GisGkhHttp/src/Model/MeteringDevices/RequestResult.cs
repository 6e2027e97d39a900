/*
 * Response shape holding a single guid read from the JSON key "guid".
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.MeteringDevices
{
    public class RequestResult
    {
        [JsonProperty("guid")] public string Guid { get; set; }
    }
}
