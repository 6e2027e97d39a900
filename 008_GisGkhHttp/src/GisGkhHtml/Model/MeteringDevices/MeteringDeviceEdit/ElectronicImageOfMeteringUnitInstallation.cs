/*
 * Describes one attached file by content guid, name, description and size. FileSize is an int, so
 * it is always written and reads as zero when absent.
 */
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit
{
    public class ElectronicImageOfMeteringUnitInstallation
    {
        [JsonProperty("contentGuid")]
        public string ContentGuid { get; set; }

        [JsonProperty("fileSize")]
        public int FileSize { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
