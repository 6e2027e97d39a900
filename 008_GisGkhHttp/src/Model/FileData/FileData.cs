/*
 * Maps a file record read from JSON, with the file's metadata nested in FileInfo. Both methods on
 * FileData copy the five FileInfo fields plus Description into a new Act or ExpertiseResult.
 * FileInfo must therefore be set before either call, or the property reads throw
 * NullReferenceException.
 */
using System.Reflection;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.Appeal;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.FileData
{
    /// <summary>
    /// CreateDate stays a raw string with no DateConverter, and FileSize is an int, so a size past
    /// int range cannot be read into it.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class FileInfo
    {
        [JsonProperty("fileName")] public string FileName { get; set; }
        [JsonProperty("fileSize")] public int FileSize { get; set; }
        [JsonProperty("contentGuid")] public string ContentGuid { get; set; }
        [JsonProperty("contentType")] public string ContentType { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
    }

    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class FileData
    {
        public Act GetActData()
        {
            return new Act()
            {
                ContentGuid = FileInfo.ContentGuid,
                ContentType = FileInfo.ContentType,
                CreateDate = FileInfo.CreateDate,
                Description = Description,
                FileName = FileInfo.FileName,
                FileSize = FileInfo.FileSize
            };
        }

        /// <summary>
        /// Performs the same six-field copy as GetActData but into an ExpertiseResult. The two
        /// mappings are separate, so a field added to one is not carried into the other.
        /// </summary>
        public ExpertiseResult GetExpertiseResulData()
        {
            return new ExpertiseResult()
            {
                ContentGuid = FileInfo.ContentGuid,
                ContentType = FileInfo.ContentType,
                CreateDate = FileInfo.CreateDate,
                Description = Description,
                FileName = FileInfo.FileName,
                FileSize = FileInfo.FileSize
            };
        }

        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("fileInfo")] public FileInfo FileInfo { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
    }
}
