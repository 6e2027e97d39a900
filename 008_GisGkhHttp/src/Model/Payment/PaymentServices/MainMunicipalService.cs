/*
 * Describes a main municipal service entry as deserialized from JSON, linking one municipal
 * service to the resources it uses and its unit of measure. Nested objects fill MunicipalService,
 * the MunicipalResource array and Okei, while fields of unsettled shape are kept as object.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Payment.Enums;

namespace GisGkhHttp.Model.Payment.PaymentServices {
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class MainMunicipalService 
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("rootEntityGuid")] public string RootEntityGuid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        /// <summary>
        /// Typed as object, unlike the long? used by MunicipalService, so a whole-number timestamp
        /// comes back as a boxed long and must be converted before arithmetic.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")] public object LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("mainMunicipalServiceName")] public string MainMunicipalServiceName { get; set; }
        [JsonProperty("municipalService")] public MunicipalService MunicipalService { get; set; }
        /// <summary>
        /// Singular name but an array: one main service may list several resources, and a missing
        /// key leaves null rather than an empty array.
        /// </summary>
        [JsonProperty("municipalResource")] public MunicipalResource[] MunicipalResource { get; set; }
        [JsonProperty("sortOrder")] public object SortOrder { get; set; }
        [JsonProperty("okei")] public Okei Okei { get; set; }
        [JsonProperty("independentMunicipalServiceProduction")] public object IndependentMunicipalServiceProduction { get; set; }
        [JsonProperty("serviceProvidedOnHouseNeeds")] public object ServiceProvidedOnHouseNeeds { get; set; }
    }
}
