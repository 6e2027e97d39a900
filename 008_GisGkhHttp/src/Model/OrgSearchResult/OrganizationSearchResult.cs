/*
 * Describes one organization returned in OrgSearchResult.Items: its identifiers, names, the
 * chief's name parts and its source fields. Every property is a string, so missing keys become
 * null and no value is parsed, including SourceDate.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.OrgSearchResult
{
    public class OrganizationSearchResult
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("shortName")]
        public string ShortName { get; set; }
        [JsonProperty("fullName")]
        public string FullName { get; set; }
        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }
        [JsonProperty("nza")]
        public string Nza { get; set; }
        [JsonProperty("kpp")]
        public string Kpp { get; set; }
        [JsonProperty("inn")]
        public string Inn { get; set; }
        /// <summary>
        /// No enum is applied here, so an unexpected type string deserializes without error.
        /// </summary>
        [JsonProperty("registryOrganizationType")]
        public string RegistryOrganizationType { get; set; }
        [JsonProperty("chiefFirstName")]
        public string ChiefFirstName { get; set; }
        [JsonProperty("chiefMiddleName")]
        public string ChiefMiddleName { get; set; }
        [JsonProperty("chiefLastName")]
        public string ChiefLastName { get; set; }
        /// <summary>
        /// SourceType, SourceName and SourceDate come from separate keys and are not checked
        /// against each other.
        /// </summary>
        [JsonProperty("sourceType")]
        public string SourceType { get; set; }
        [JsonProperty("sourceName")]
        public string SourceName { get; set; }
        [JsonProperty("sourceDate")]
        public string SourceDate { get; set; }
    }
}
