/*
 * Json.NET model of one file processing record, holding identifiers, status, timestamps, error
 * details and guids of related content; GetNormalFileName turns its file name into one usable on
 * disk. Properties marked NullValueHandling.Ignore are left out of serialized JSON when null,
 * while guid and fileName are always written.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;

namespace GisGkhHttp.ExportData.FileProcessing
{
    /// <summary>
    /// FileProcessingData
    /// </summary>
    public class FileProcessingData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("operationType", NullValueHandling = NullValueHandling.Ignore)]
        public string OperationType { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }


        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        [JsonProperty("processDate", NullValueHandling = NullValueHandling.Ignore)]
        public string ProcessDate { get; set; }

        [JsonProperty("startProcessingDate", NullValueHandling = NullValueHandling.Ignore)]
        public string StartProcessingDate { get; set; }

        [JsonProperty("businessProcessingTime", NullValueHandling = NullValueHandling.Ignore)]
        public int? BusinessProcessingTime { get; set; }

        [JsonProperty("resultContentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ResultContentGuid { get; set; }

        [JsonProperty("processResultContentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ProcessResultContentGuid { get; set; }

        [JsonProperty("originalContentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalContentGuid { get; set; }

        [JsonProperty("errorType", NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorType { get; set; }

        [JsonProperty("errorStackTraceContentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorStackTraceContentGuid { get; set; }

        /// <summary>
        /// FileName must be non-null, since its Length is read first. Names longer than three
        /// characters get ':' turned into '-' and spaces, '/' and '\' into '_', so "act 1:2/b.zip"
        /// becomes "act_1-2_b.zip". Shorter names yield Path.GetTempFileName(), which creates an
        /// empty temporary file and returns its full path.
        /// </summary>
        public string GetNormalFileName()
        {
            StringBuilder sb = new StringBuilder();
            if (FileName.Length > 3)
            {
                sb.Append(FileName.Replace(':', '-'));
                sb.Replace(' ', '_');
                sb.Replace('/', '_');
                sb.Replace('\\', '_');
            }
            else
            {
                return System.IO.Path.GetTempFileName();
            }

            return sb.ToString();
        }
    }
}
