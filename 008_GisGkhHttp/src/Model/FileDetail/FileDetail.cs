/*
 * Describes an uploaded file as the service returns it, and turns it into the FileDetails form
 * used in document attachment lists. GetFileDetails copies every field except Converted into a new
 * object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.Model.Common;

namespace GisGkhHttp.Model.FileDetail
{
    public class FileDetail
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("fileName")] public string FileName { get; set; }
        /// <summary>
        /// Nullable, so an unknown size stays null rather than becoming zero, and GetFileDetails
        /// passes the null on.
        /// </summary>
        [JsonProperty("fileSize")] public int? FileSize { get; set; }
        [JsonProperty("contentGuid")] public string ContentGuid { get; set; }
        [JsonProperty("contentType")] public string ContentType { get; set; }
        /// <summary>
        /// Kept as a raw string with no date converter, so it is copied through unchanged.
        /// </summary>
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("converted")] public bool Converted { get; set; }
        /// <summary>The file as it is attached to documents.</summary>
        public FileDetails GetFileDetails() => new FileDetails { Guid = Guid, FileName = FileName, FileSize = FileSize, ContentGuid = ContentGuid, ContentType = ContentType, CreateDate = CreateDate, Description = Description };
    }
}
