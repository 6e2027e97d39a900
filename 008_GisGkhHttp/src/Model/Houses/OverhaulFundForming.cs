/*
 * Maps one overhaul fund forming record read from JSON, keeping its dates and method values as raw
 * strings.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class OverhaulFundForming
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        /// <summary>
        /// Non-nullable bool: a missing "actual" key leaves it false, and an explicit JSON null
        /// makes Json.NET throw during deserialization.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// Kept as strings and never parsed, so callers get the server's date text unchanged.
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("overhaulFundFormingMethod")]
        public string OverhaulFundFormingMethod { get; set; }

        [JsonProperty("majorRepairsFormingMethod")]
        public string MajorRepairsFormingMethod { get; set; }
    }
}
