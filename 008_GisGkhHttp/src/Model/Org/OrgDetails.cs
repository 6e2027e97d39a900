/*
 * Receives the detailed record of one organization as Newtonsoft.Json deserializes it, and ties
 * together the address, classifier and role classes from AdditionalClasses. Two address shapes
 * arrive side by side under factualAddress and authorityFactualAddress, and a third arrives under
 * postalAddress. The plain-text orgAddress string is kept apart from all three. Keys with unknown
 * or variable shape are typed object, while identifiers and most dates stay strings, so nothing is
 * validated or converted here.
 */
using Newtonsoft.Json;
using System;
using GisGkhHttp.Model.Org.AdditionalClasses;

namespace GisGkhHttp.Model.Org
{
    public class OrgDetails
    {
        [JsonProperty("additionalInfo")]
        public object AdditionalInfo { get; set; }
        /// <summary>
        /// This binds to a different class than FactualAddress, even though the two have identical
        /// keys.
        /// </summary>
        [JsonProperty("authorityFactualAddress")]
        public AuthorityFactualAddress AuthorityFactualAddress { get; set; }
        [JsonProperty("auxiliaryInfoWithNsi")]
        public object AuxiliaryInfoWithNsi { get; set; }
        [JsonProperty("bankCode")]
        public object BankCode { get; set; }
        [JsonProperty("chiefFirstName")]
        public string ChiefFirstName { get; set; }
        [JsonProperty("chiefLastName")]
        public string ChiefLastName { get; set; }
        [JsonProperty("chiefMiddleName")]
        public string ChiefMiddleName { get; set; }
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }
        [JsonProperty("factualAddress")]
        public FactualAddress FactualAddress { get; set; }
        /// <summary>
        /// Faxes, MunicipalResources and OrganizationRoles are null when their key is missing and
        /// empty when the server sends [].
        /// </summary>
        [JsonProperty("faxes")]
        public object[] Faxes { get; set; }
        [JsonProperty("fullName")]
        public string FullName { get; set; }
        [JsonProperty("guid")]
        public string Guid { get; set; }
        /// <summary>
        /// Inn, Kpp and Ogrn are strings, so no numeric parsing happens and leading zeros in the
        /// sent text are kept.
        /// </summary>
        [JsonProperty("inn")]
        public string Inn { get; set; }
        [JsonProperty("kpp")]
        public string Kpp { get; set; }
        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }
        [JsonProperty("municipalResources")]
        public object[] MunicipalResources { get; set; }
        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }
        [JsonProperty("okfs")]
        public object Okfs { get; set; }
        [JsonProperty("okogu")]
        public object Okogu { get; set; }
        [JsonProperty("okopf")]
        public Okopf Okopf { get; set; }
        [JsonProperty("olsonTZ")]
        public OlsonTZ OlsonTZ { get; set; }
        [JsonProperty("orgAddress")]
        public string OrgAddress { get; set; }
        /// <summary>
        /// Uses the same OrganizationRole element type as OrgRolesResult.OrganizationRoles.
        /// </summary>
        [JsonProperty("organizationRoles")]
        public OrganizationRole[] OrganizationRoles { get; set; }
        [JsonProperty("organizationStatus")]
        public string OrganizationStatus { get; set; }
        [JsonProperty("organizationType")]
        public string OrganizationType { get; set; }
        [JsonProperty("orgEmail")]
        public string OrgEmail { get; set; }
        [JsonProperty("orgOid")]
        public string OrgOid { get; set; }
        [JsonProperty("parentOrg")]
        public object ParentOrg { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("postalAddress")]
        public PostalAddress PostalAddress { get; set; }
        [JsonProperty("reason")]
        public object Reason { get; set; }
        [JsonProperty("registryOrganizationRootEntityGuid")]
        public string RegistryOrganizationRootEntityGuid { get; set; }
        [JsonProperty("shortName")]
        public string ShortName { get; set; }
        [JsonProperty("stateRegistrationDate")]
        public string StateRegistrationDate { get; set; }
        /// <summary>
        /// TimeZone is an untyped token and is separate from the typed OlsonTZ property.
        /// </summary>
        [JsonProperty("timeZone")]
        public object TimeZone { get; set; }
        [JsonProperty("url")]
        public object Url { get; set; }
    }
}
