/*
 * JSON reply to an export start request, read by Json.NET into status, error code, message, stack
 * trace and guid fields.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.ExportData
{
    public class StartExportResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("stackTrace")]
        public string StackTrace { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}
