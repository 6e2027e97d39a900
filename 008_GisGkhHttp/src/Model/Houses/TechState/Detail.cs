/*
 * Maps one key/value detail of a technical state inspection, dropping the guid, organisation and
 * house keys from output when they are null.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Houses.TechState
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class Detail
    {
        /// <summary>
        /// Code, description and value have no NullValueHandling, so each is written even when
        /// null.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// A detail with no guid is serialized with no "guid" key at all.
        /// </summary>
        [JsonProperty("guid" , NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("guidOrg", NullValueHandling = NullValueHandling.Ignore)]
        public Object GuidOrg { get; set; }

        [JsonProperty("guidHouse", NullValueHandling = NullValueHandling.Ignore)]
        public Object GuidHouse { get; set; }
    }
}
