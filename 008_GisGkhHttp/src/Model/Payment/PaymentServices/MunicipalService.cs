/*
 * Holds the identifying fields of a municipal service entry, deserialized from JSON and nested in
 * MainMunicipalService.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Model.Payment.Enums;

namespace GisGkhHttp.Model.Payment.PaymentServices
{
    public class MunicipalService
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("rootEntityGuid")] public string RootEntityGuid { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        /// <summary>
        /// Nullable long, so a missing Unix time stays null instead of 0.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")] public long? LastUpdateUnixTime { get; set; }
        [JsonProperty("lastUpdateDate")] public string LastUpdateDate { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
    }
}
