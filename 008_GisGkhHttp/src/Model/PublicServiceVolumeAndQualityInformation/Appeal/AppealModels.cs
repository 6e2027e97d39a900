/*
 * JSON shapes for an appeal about a public service's volume and quality. The appeal links a
 * municipal service and resource, a list of houses, attached acts and expertise results. Act and
 * ExpertiseResult have the same file-descriptor fields and differ only in type. Their createDate
 * stays a raw string. Nothing here sets a null-handling option, so null fields are written as null
 * under default settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.Appeal
{
    public class Act
    {
        [JsonProperty("contentGuid")] public string ContentGuid { get; set; }
        [JsonProperty("contentType")] public string ContentType { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("fileName")] public string FileName { get; set; }
        /// <summary>
        /// The size is an int, so a value outside the Int32 range makes deserialization fail rather
        /// than wrap.
        /// </summary>
        [JsonProperty("fileSize")] public int FileSize { get; set; }
    }

    public class ExpertiseResult
    {
        [JsonProperty("contentGuid")] public string ContentGuid { get; set; }
        [JsonProperty("contentType")] public string ContentType { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("fileName")] public string FileName { get; set; }
        [JsonProperty("fileSize")] public int FileSize { get; set; }
    }

    public class MunicipalService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("actual")] public bool Actual { get; set; }
        /// <summary>
        /// LastUpdate is a raw long and carries no date conversion.
        /// </summary>
        [JsonProperty("lastUpdate")] public long LastUpdate { get; set; }
    }

    public class MunicipalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public class Appeal
    {
        [JsonProperty("volumeQualityGuid")] public string VolumeQualityGuid { get; set; }
        /// <summary>
        /// Unlike the string dates above, this uses Json.NET's default date parsing with no custom
        /// converter, and stays null when the key is absent.
        /// </summary>
        [JsonProperty("date")] public DateTime? Date { get; set; }
        [JsonProperty("municipalService")] public MunicipalService MunicipalService { get; set; }
        [JsonProperty("municipalResource")] public MunicipalResource MunicipalResource { get; set; }
        /// <summary>
        /// Houses are typed object, so each element keeps whatever Json.NET builds for it: a
        /// JObject for a JSON object, or a primitive otherwise.
        /// </summary>
        [JsonProperty("houses")] public object[] Houses { get; set; }
        [JsonProperty("acts")] public Act[] Acts { get; set; }
        [JsonProperty("expertiseResults")] public ExpertiseResult[] ExpertiseResults { get; set; }
    }
}
