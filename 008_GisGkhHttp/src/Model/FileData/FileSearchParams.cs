/*
 * Holds the optional date bounds of a file search. All four bounds are nullable, so any of them
 * may be left unset, and each set value is written through DateConverter.
 */
using System;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.FileData
{
    public class FileSearchParams
    {
        [JsonProperty("createDateFrom")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? CreateDateFrom { get; set; }

        [JsonProperty("createDateTo")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? CreateDateTo { get; set; }

        [JsonProperty("processDateFrom")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ProcessDateFrom { get; set; }

        [JsonProperty("processDateTo")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ProcessDateTo { get; set; }
    }
}
