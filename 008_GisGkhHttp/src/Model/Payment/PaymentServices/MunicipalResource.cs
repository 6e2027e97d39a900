/*
 * Describes a municipal resource reference entry as deserialized from JSON, with identifiers,
 * status, names, device-link ability, its Okei unit and sort order. MainMunicipalService holds an
 * array of these.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Payment.Enums;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class MunicipalResource
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("rootEntityGuid")] public string RootEntityGuid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("lastUpdateUnixTime")] public long? LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        /// <summary>
        /// Nullable flags: actual and canLinkWithDevice each read as null when missing, so treat
        /// null apart from false.
        /// </summary>
        [JsonProperty("actual")] public bool? Actual { get; set; }
        [JsonProperty("municipalResourceName")] public string MunicipalResourceName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
        [JsonProperty("canLinkWithDevice")] public bool? CanLinkWithDevice { get; set; }
        [JsonProperty("okei")] public Okei Okei { get; set; }
        /// <summary>
        /// Kept as a string, so comparison orders by text, for example "10" before "9"; parse it
        /// first for a numeric sort.
        /// </summary>
        [JsonProperty("sortOrder")] public string SortOrder { get; set; }
    }
}
