/*
 * Maps an agreement search reply with Json.NET. AgreementSearchResult groups one management
 * agreement, one capital-repair agreement, and arrays of rso, social-rent and tko agreements, and
 * every entry is read into the shared Base shape. Most fields are typed object, so Json.NET fills
 * them with whatever the JSON holds: boxed primitives for scalars and JToken trees for nested
 * values. Readers must check the type before casting.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    /// <summary>
    /// One agreement entry, reused for every kind in the search reply, so a field the reply omits
    /// for a given kind simply stays null.
    /// </summary>
    public class Base
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("number")]
        public object Number { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("agreementDate")]
        public object AgreementDate { get; set; }

        [JsonProperty("dateFrom")]
        public string DateFrom { get; set; }

        [JsonProperty("dateTo")]
        public object DateTo { get; set; }

        [JsonProperty("orgRegistrationDate")]
        public string OrgRegistrationDate { get; set; }

        /// <summary>
        /// Actual and HasRunningAgreementInRISU are plain bools. A missing key leaves false, and a
        /// JSON null for either makes Json.NET throw instead of being absorbed as it is by the
        /// object-typed fields.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("systemDateFrom")]
        public object SystemDateFrom { get; set; }

        [JsonProperty("systemDateTo")]
        public object SystemDateTo { get; set; }

        [JsonProperty("srcGuid")]
        public object SrcGuid { get; set; }

        [JsonProperty("includeBaseGuid")]
        public object IncludeBaseGuid { get; set; }

        [JsonProperty("hasRunningAgreementInRISU")]
        public bool HasRunningAgreementInRISU { get; set; }

        [JsonProperty("risuHouseAgreementGuid")]
        public object RisuHouseAgreementGuid { get; set; }

        [JsonProperty("decisionBase")]
        public string DecisionBase { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("startDate")]
        public string StartDate { get; set; }

        [JsonProperty("endDate")]
        public object EndDate { get; set; }

        [JsonProperty("rightDelegationGuid")]
        public object RightDelegationGuid { get; set; }

        [JsonProperty("organizationRootGuid")]
        public string OrganizationRootGuid { get; set; }

        [JsonProperty("authorizedOrganization")]
        public object AuthorizedOrganization { get; set; }
    }


    /// <summary>
    /// Top-level search result. Its own guid and version fields are typed object here, unlike the
    /// string guids in Base, so they arrive as untyped JSON values.
    /// </summary>
    public class AgreementSearchResult
    {
        [JsonProperty("guid")]
        public object Guid { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

        [JsonProperty("active")]
        public object Active { get; set; }

        [JsonProperty("managementAgreement")]
        public Base ManagementAgreement { get; set; }

        /// <summary>
        /// Each array stays null, not empty, when its key is absent from the reply, so code that
        /// walks rsoAgreements, socialRentAgreements or tkoAgreements must check for null first.
        /// </summary>
        [JsonProperty("rsoAgreements")]
        public Base[] RsoAgreements { get; set; }

        [JsonProperty("socialRentAgreements")]
        public Base[] SocialRentAgreements { get; set; }

        [JsonProperty("tkoAgreements")]
        public Base[] TkoAgreements { get; set; }

        [JsonProperty("capitalRepairAgreement")]
        public Base CapitalRepairAgreement { get; set; }
    }
}
