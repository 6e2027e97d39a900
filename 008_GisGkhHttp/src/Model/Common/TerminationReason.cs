/*
 * Maps one termination-reason reference entry, with identifiers, dates, a reason text and a list
 * of applicability values. None of the members ignore nulls.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Common
{
    public class TerminationReason
    {
        [JsonProperty("classType")]
        public string ClassType { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        /// <summary>
        /// A non-nullable bool: a missing key reads as false, while an explicit JSON null makes
        /// Json.NET throw during deserialization.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("contractTerminationReason")]
        public string ContractTerminationReason { get; set; }

        /// <summary>
        /// A missing key leaves the array null, while [] gives an empty one.
        /// </summary>
        [JsonProperty("applicability")]
        public string[] Applicability { get; set; }

        /// <summary>
        /// Untyped, so it holds whatever Json.NET builds for the token.
        /// </summary>
        [JsonProperty("subSystemType")]
        public object SubSystemType { get; set; }
    }
}
