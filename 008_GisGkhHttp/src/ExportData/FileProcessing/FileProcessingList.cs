using Newtonsoft.Json;

namespace GisGkhHttp.ExportData.FileProcessing
{
    /// <summary>
    /// A class representing list of file processings
    /// </summary>
    public class FileProcessingList
    {
        [JsonProperty("items")]
        public FileProcessingData[] Items { get; set; }
    }
}
