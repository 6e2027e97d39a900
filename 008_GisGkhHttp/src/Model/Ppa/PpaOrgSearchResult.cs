/*
 * Json.NET models for one organization returned by an organization search. PpaOrgSearchResult is
 * the top level and embeds an OlsonTZ and an Okopf reference. Those two have identical fields but
 * stay separate classes, one for each JSON key.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Ppa
{
    public class OlsonTZ
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// The dates in the nested references are untyped objects, while PpaOrgSearchResult reads
        /// its own dates as strings. This means no date parsing happens anywhere in this file.
        /// </summary>
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("lastEventDate")]
        public object LastEventDate { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class Okopf
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("lastEventDate")]
        public object LastEventDate { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    public class PpaOrgSearchResult
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Kept as the raw string from the response, not parsed into a DateTime.
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("orgAddress")]
        public string OrgAddress { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Typed as object, so any JSON token for "url" is accepted as is.
        /// </summary>
        [JsonProperty("url")]
        public object Url { get; set; }

        [JsonProperty("organizationType")]
        public string OrganizationType { get; set; }

        [JsonProperty("olsonTZ")]
        public OlsonTZ OlsonTZ { get; set; }

        [JsonProperty("okopf")]
        public Okopf Okopf { get; set; }

        [JsonProperty("registryOrganizationRootEntityGuid")]
        public string RegistryOrganizationRootEntityGuid { get; set; }
    }
}
