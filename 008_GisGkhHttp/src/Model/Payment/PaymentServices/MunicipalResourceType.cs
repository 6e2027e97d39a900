/*
 * Describes a municipal resource reference entry as deserialized from JSON, used by
 * MunicipalResourceDebt. It matches MunicipalResource but has no status or Unix timestamp, and it
 * reads its unit as DimensionsUnitOkei instead of Okei.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Payment.Enums;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class MunicipalResourceType
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("rootEntityGuid")] public string RootEntityGuid { get; set; }
        /// <summary>
        /// Nullable flags: a missing key gives null, which is not the same as false.
        /// </summary>
        [JsonProperty("actual")] public bool? Actual { get; set; }
        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("municipalResourceName")] public string MunicipalResourceName { get; set; }
        [JsonProperty("shortName")] public string ShortName { get; set; }
        [JsonProperty("canLinkWithDevice")] public bool? CanLinkWithDevice { get; set; }
        [JsonProperty("okei")] public DimensionsUnitOkei Okei { get; set; }
        /// <summary>
        /// String sort order compares as text, so "10" sorts before "2" unless parsed first.
        /// </summary>
        [JsonProperty("sortOrder")] public string SortOrder { get; set; }
    }
}
