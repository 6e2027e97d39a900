/*
 * Deserialization target that pairs one organization's GUID and names with its roles, using the
 * same OrganizationRole type as OrgDetails. OrganizationRoles is null when the key is missing.
 */
using GisGkhHttp.Model.Org.AdditionalClasses;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.OrgSearch
{
    public class OrgRolesResult
    {
        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }
        [JsonProperty("organizationShortName")]
        public string OrganizationShortName { get; set; }
        [JsonProperty("organizationFullName")]
        public string OrganizationFullName { get; set; }

        [JsonProperty("organizationRoles")]
        public OrganizationRole[] OrganizationRoles { get; set; }
    }
}
