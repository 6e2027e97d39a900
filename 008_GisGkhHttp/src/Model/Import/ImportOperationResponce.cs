/*
 * Json.NET shapes for an import operation's guid and status, and for the parameters of a device
 * import: the uploaded file's guid and the operation type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.MeteringDevices;

namespace GisGkhHttp.Model.Import
{
    public class ImportOperationResponce
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
    }

    public class DeviceImportParams
    {
        [JsonProperty("fileGuid")] public string FileGuid { get; set; }
        /// <summary>
        /// StringEnumConverter writes the operation type as its member name, not its number.
        /// </summary>
        [JsonProperty("operationType")] [JsonConverter(typeof(StringEnumConverter))] public DeviceImportOperationType OperationType { get; set; }
    }
}
