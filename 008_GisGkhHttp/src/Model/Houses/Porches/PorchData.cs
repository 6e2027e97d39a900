/*
 * Maps a single porch record, and PorchDataResult wraps it together with an Account array and
 * error fields. Most metadata fields are object-typed and hold raw JSON values. The few strongly
 * typed ones (flags, porch number, floor count, build year and the nested House) are the ones
 * callers can read directly.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses.Porches
{
    /// <summary>
    /// Porch record with its version metadata and the House it belongs to.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class PorchData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Object-typed metadata is not converted, so a number arrives as a long and a nested value
        /// as a JObject or JArray.
        /// </summary>
        [JsonProperty("rootGuid")]
        public Object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public Object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public Object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public Object LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public Object CreateDate { get; set; }

        /// <summary>
        /// Non-nullable bools default to false when the key is missing, and a JSON null here throws
        /// during deserialization.
        /// </summary>
        [JsonProperty("readOnly")]
        public bool ReadOnly { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("houseCancelled")]
        public Object HouseCancelled { get; set; }

        [JsonProperty("asyncProcessing")]
        public Object AsyncProcessing { get; set; }

        [JsonProperty("status")]
        public Object Status { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public Object CancellationReasonCode { get; set; }

        [JsonProperty("cancellationComment")]
        public Object CancellationComment { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("fiasHouseCode")]
        public Object FiasHouseCode { get; set; }

        [JsonProperty("address")]
        public Object Address { get; set; }

        [JsonProperty("porchNumber")]
        public string PorchNumber { get; set; }

        /// <summary>
        /// Plain int: an absent "floorCount" gives 0, which callers cannot tell apart from a real
        /// zero, and a JSON null throws.
        /// </summary>
        [JsonProperty("floorCount")]
        public int FloorCount { get; set; }

        /// <summary>
        /// Same rule as FloorCount: a missing year reads as 0.
        /// </summary>
        [JsonProperty("buildYear")]
        public int BuildYear { get; set; }

        [JsonProperty("canDelete")]
        public Object CanDelete { get; set; }

        [JsonProperty("canAdd")]
        public Object CanAdd { get; set; }

        [JsonProperty("apartmentsWithoutAccountCount")]
        public Object ApartmentsWithoutAccountCount { get; set; }

        [JsonProperty("accountsCount")]
        public Object AccountsCount { get; set; }

        [JsonProperty("hasApartments")]
        public bool HasApartments { get; set; }

        [JsonProperty("addedNewApartments")]
        public Object AddedNewApartments { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }
    }

    /// <summary>
    /// Envelope holding one PorchData under "porch" and the porch's accounts under "accounts".
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class PorchDataResult
    {
        [JsonProperty("guid")]
        public Object Guid { get; set; }

        [JsonProperty("responseTimestamp")]
        public Object ResponseTimestamp { get; set; }

        /// <summary>
        /// Kept as a raw object, so any error payload from the server is preserved without a fixed
        /// type.
        /// </summary>
        [JsonProperty("hmError")]
        public Object HmError { get; set; }

        [JsonProperty("porch")]
        public PorchData Porch { get; set; }

        /// <summary>
        /// Null when the reply has no "accounts" key, not an empty array.
        /// </summary>
        [JsonProperty("accounts")]
        public Account[] Accounts { get; set; }
    }
}
