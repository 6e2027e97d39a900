using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Import
{
    /// <summary>
    /// The guid and status returned when an import operation is started.
    /// </summary>
    public class ImportOperationResponce
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
    }

    public class DeviceImportParams
    {
        [JsonProperty("fileGuid")] public string FileGuid { get; set; }
    }
}
