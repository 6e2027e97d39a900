/*
 * Insurance product data. InsuranceList wraps returned products under "items". InsuranceAdd is the
 * body that adds conditions for an organization. Each InsuranceConditionAdd is built from a
 * FileData and takes the uploaded file's content guid, name and type, plus the file's description.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.CustomJson;

namespace GisGkhHttp.Model.Insurance
{
    public class InsuranceProduct
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("insuranceProductId")] public string InsuranceProductId { get; set; }
        [JsonProperty("dateFrom")] [JsonConverter(typeof(DateConverter))] public DateTime? DateFrom { get; set; }
        [JsonProperty("dateTo")] [JsonConverter(typeof(DateConverter))] public DateTime? DateTo { get; set; }
    }

    public class InsuranceList
    {
        /// <summary>
        /// The JSON key is "items", though the property is named ProductList.
        /// </summary>
        [JsonProperty("items")] public InsuranceProduct[] ProductList { get; set; }
    }

    public class InsuranceConditionAdd
    {
        [JsonProperty("contentGuid")] public string ContentGuid { get; set; }
        [JsonProperty("fileName")] public string FileName { get; set; }
        [JsonProperty("contentType")] public string ContentType { get; set; }
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)] public string Description { get; set; }
        /// <summary>
        /// Every read uses ?., so a null file, or a file with no FileInfo, gives a condition with
        /// null fields instead of throwing.
        /// </summary>
        public InsuranceConditionAdd(GisGkhHttp.Model.FileData.FileData file)
        {
            ContentGuid = file?.FileInfo?.ContentGuid;
            FileName = file?.FileInfo?.FileName;
            ContentType = file?.FileInfo?.ContentType;
            // A null description is left out of the JSON; the other three fields are written even
            // when null.
            Description = file?.Description;
        }
    }

    public class InsuranceAdd
    {
        [JsonProperty("organizationRootGuid")] public string OrganizationRootGuid { get; set; }
        [JsonProperty("conditions")] public InsuranceConditionAdd[] Conditions { get; set; }
    }
}
