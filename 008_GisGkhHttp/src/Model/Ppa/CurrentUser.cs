/*
 * Json.NET models for the current session's user and organization payload. CurrentUser is the root
 * object and holds a nested User, an Organization, an OrganizationOlsonTZ and an array of
 * OrganizationRolesWithConstraint, which in turn holds Region, Region2 and Oktmo entries. After
 * deserialization, CurrentUser's predicate methods classify the session. They read only the
 * top-level OrganizationRoles and Roles arrays and the GlobalRole string, never the nested User.
 * The predicates keep no state of their own, so they can be called in any order once the object is
 * filled.
 */
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace GisGkhHttp.Model.Ppa
{
    /// <summary>
    /// The nested "user" object. Its Roles and Privileges come from separate JSON keys from the
    /// top-level ones on CurrentUser, and the role predicates never look at them.
    /// </summary>
    public class User
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET stores whatever token arrives here without converting it.
        /// </summary>
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [JsonProperty("roles")]
        public string[] Roles { get; set; }

        [JsonProperty("privileges")]
        public string[] Privileges { get; set; }

        [JsonProperty("orgPosition")]
        public string OrgPosition { get; set; }

        [JsonProperty("adminOfGeneralMeetingInApartmentHouseCodes")]
        public Object[] AdminOfGeneralMeetingInApartmentHouseCodes { get; set; }

        /// <summary>
        /// Typed as a single object rather than an array like the property above, so any JSON token
        /// is accepted here.
        /// </summary>
        [JsonProperty("boardChairmanHouseCodes")]
        public Object BoardChairmanHouseCodes { get; set; }

        [JsonProperty("documents")]
        public object[] Documents { get; set; }

        [JsonProperty("isChief")]
        public bool IsChief { get; set; }
    }
    public class Organization
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        
        /// <summary>
        /// Parsed by DateTimeInvertConverter instead of Json.NET's default date handling. The type
        /// is nullable, so an absent or null value can be held.
        /// </summary>
        [JsonProperty("createDate")]
        [JsonConverter(typeof(DateTimeInvertConverter))]
        public DateTime? CreateDate { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("orgRootGuid")]
        public string OrgRootGuid { get; set; }

        [JsonProperty("olsonTimeZone")]
        public string OlsonTimeZone { get; set; }

        [JsonProperty("headOrganizationRootGuid")]
        public object HeadOrganizationRootGuid { get; set; }

        [JsonProperty("headEgrulOkopf")]
        public object HeadEgrulOkopf { get; set; }

        [JsonProperty("headEgrulOpf")]
        public object HeadEgrulOpf { get; set; }
    }

    /// <summary>
    /// Element of the "region" array in OrganizationRolesWithConstraint, holding a guid and a code.
    /// </summary>
    public class Region
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Element of the separate "regions" array. It has different fields from Region, so the two
    /// cannot share one class.
    /// </summary>
    public class Region2
    {
        [JsonProperty("regionAoguid")]
        public string RegionAoguid { get; set; }

        [JsonProperty("businessCode")]
        public string BusinessCode { get; set; }

        [JsonProperty("subjectCity")]
        public bool SubjectCity { get; set; }
    }

    public class Oktmo
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("codeMask")]
        public string CodeMask { get; set; }
    }

    /// <summary>
    /// One organization role with the regions, OKTMO codes and houses it is limited to. None of
    /// CurrentUser's predicates read this data.
    /// </summary>
    public class OrganizationRolesWithConstraint
    {
        [JsonProperty("role")]
        public string Role { get; set; }

        [JsonProperty("regionAoguids")]
        public string[] RegionAoguids { get; set; }

        [JsonProperty("region")]
        public Region[] Region { get; set; }

        [JsonProperty("regions")]
        public Region2[] Regions { get; set; }

        [JsonProperty("oktmoCodes")]
        public Object[] OktmoCodes { get; set; }

        [JsonProperty("oktmos")]
        public Oktmo[] Oktmos { get; set; }

        [JsonProperty("houseCodes")]
        public object[] HouseCodes { get; set; }
    }

    public class OrganizationOlsonTZ
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("olsonCode")]
        public string OlsonCode { get; set; }

        [JsonProperty("russianName")]
        public string RussianName { get; set; }

        [JsonProperty("utcCode")]
        public string UtcCode { get; set; }
    }

    /// <summary>
    /// Root of the payload. The flat fields further down repeat names that also appear in User and
    /// Organization, but they are filled from top-level JSON keys.
    /// </summary>
    public class CurrentUser
    {
        /// <summary>
        /// True when the organization holds any one of five roles (management organization,
        /// homeowners association, housing cooperative, building society or other cooperative) and
        /// the top-level Roles contains AUTHORIZED_SPECIALIST. For example, OrganizationRoles
        /// ["HOUSING_COOPERATIVE"] with Roles ["AUTHORIZED_SPECIALIST"] returns true at the third
        /// check.
        /// </summary>
        public bool IsUo()
        {
            // Enumerable.Any throws ArgumentNullException on a null source, so OrganizationRoles
            // and Roles must both be present in the JSON before any of these predicates is called.
            if (OrganizationRoles.Any(p => p == "MANAGEMENT_ORGANIZATION"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;
                }
            }
            if (OrganizationRoles.Any(p => p == "HOMEOWNERS_ASSOCIATION"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;

                }
            }
            if (OrganizationRoles.Any(p => p == "HOUSING_COOPERATIVE"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))

                {
                    return true;

                }
            }
            if (OrganizationRoles.Any(p => p == "BUILDING_SOCIETY"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;

                }
            }
            if (OrganizationRoles.Any(p => p == "OTHER_COOPERATIVE"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;

                }
            }


            return false;
        }
        /// <summary>
        /// Same pattern as IsUo, but with the single role LOCAL_GOVERNMENT_AUTHORITY. Both the
        /// organization role and the AUTHORIZED_SPECIALIST user role are required.
        /// </summary>
        public bool isOms()
        {
            if (OrganizationRoles.Any(p => p == "LOCAL_GOVERNMENT_AUTHORITY"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;

                }
            }


            return false;
        }

        /// <summary>
        /// Requires REGIONAL_GOV_AUTHORITY among the organization roles together with
        /// AUTHORIZED_SPECIALIST in Roles.
        /// </summary>
        public bool isOgv()
        {
            if (OrganizationRoles.Any(p => p == "REGIONAL_GOV_AUTHORITY"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Requires SERVICE_PROVIDER_ORGANIZATION together with AUTHORIZED_SPECIALIST. If the user
        /// lacks the specialist role, the result is false even when the organization matches.
        /// </summary>
        public bool isRso()
        {
            if (OrganizationRoles.Any(p => p == "SERVICE_PROVIDER_ORGANIZATION"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tests the same organization role as isRegionalOperatorOfSolidMunicipalWaste, but it also
        /// requires AUTHORIZED_SPECIALIST. So this method can be false while that one is true.
        /// </summary>
        public bool isUoTko()
        {
            if (OrganizationRoles.Any(p => p == "REGIONAL_OPERATOR_OF_SOLID_MUNICIPAL_WASTE"))
            {
                if (Roles.Any(u => u == "AUTHORIZED_SPECIALIST"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks only the organization role and ignores the user's Roles.
        /// </summary>
        public bool isRegionalOperatorOfSolidMunicipalWaste()
        {
            if (OrganizationRoles.Any(p => p == "REGIONAL_OPERATOR_OF_SOLID_MUNICIPAL_WASTE"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks only the organization role. Roles is not read, so a null Roles does not matter
        /// here.
        /// </summary>
        public bool isBillingOffice()
        {
            if (OrganizationRoles.Any(p => p == "BILLING_OFFICE"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Organization-role check only, with no AUTHORIZED_SPECIALIST requirement.
        /// </summary>
        public bool isGov()
        {
            if (OrganizationRoles.Any(p => p == "GOV_AUTHORITY"))
            {
                return true;
            }
            return false;
        }

        [JsonProperty("systemUser")]
        public bool SystemUser { get; set; }

        [JsonProperty("user")]
        public User User { get; set; }

        [JsonProperty("userOid")]
        public string UserOid { get; set; }

        [JsonProperty("organization")]
        public Organization Organization { get; set; }

        [JsonProperty("orgOid")]
        public string OrgOid { get; set; }

        [JsonProperty("clientCertificateFingerprint")]
        public object ClientCertificateFingerprint { get; set; }

        [JsonProperty("externalInformationSystem")]
        public object ExternalInformationSystem { get; set; }

        [JsonProperty("authToken")]
        public object AuthToken { get; set; }

        [JsonProperty("userIp")]
        public string UserIp { get; set; }

        [JsonProperty("birthDate")]
        public object BirthDate { get; set; }

        [JsonProperty("email")]
        public object Email { get; set; }

        [JsonProperty("adminGuid")]
        public object AdminGuid { get; set; }

        [JsonProperty("boardChairmanGuid")]
        public object BoardChairmanGuid { get; set; }

        [JsonProperty("loginMethod")]
        public string LoginMethod { get; set; }

        /// <summary>
        /// Read character by character by isCitizen, isIp and isUl.
        /// </summary>
        [JsonProperty("globalRole")]
        public string GlobalRole { get; set; }

        /// <summary>
        /// Any runs over the characters of GlobalRole, so this is true if 'P' appears anywhere in
        /// the string. For example, "PL" makes both isCitizen and isUl true. A null GlobalRole
        /// throws ArgumentNullException.
        /// </summary>
        public bool isCitizen()
        {
            if (GlobalRole.Any(p => p == 'P'))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the character 'B' occurs anywhere in GlobalRole. It uses the same
        /// per-character test as isCitizen.
        /// </summary>
        public bool isIp()
        {
            if (GlobalRole.Any(p => p == 'B'))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the character 'L' occurs anywhere in GlobalRole.
        /// </summary>
        public bool isUl()
        {
            if (GlobalRole.Any(p => p == 'L'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The list every organization-role predicate searches. Matching is exact and
        /// case-sensitive string equality.
        /// </summary>
        [JsonProperty("organizationRoles")]
        public string[] OrganizationRoles { get; set; }

        [JsonProperty("organizationRolesWithConstraints")]
        public OrganizationRolesWithConstraint[] OrganizationRolesWithConstraints { get; set; }

        [JsonProperty("organizationType")]
        public string OrganizationType { get; set; }

        [JsonProperty("organizationOlsonTZ")]
        public OrganizationOlsonTZ OrganizationOlsonTZ { get; set; }

        [JsonProperty("agreementSignature")]
        public bool AgreementSignature { get; set; }

        [JsonProperty("agreementGuid")]
        public string AgreementGuid { get; set; }

        [JsonProperty("organizationAgreementSignature")]
        public bool OrganizationAgreementSignature { get; set; }

        [JsonProperty("organizationAgreementGuid")]
        public string OrganizationAgreementGuid { get; set; }

        [JsonProperty("organizationAgreementTimeExpired")]
        public bool OrganizationAgreementTimeExpired { get; set; }

        [JsonProperty("organizationAgreementSignLastDate")]
        public string OrganizationAgreementSignLastDate { get; set; }

        [JsonProperty("snils")]
        public object Snils { get; set; }

        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }

        [JsonProperty("inn")]
        public string Inn { get; set; }

        [JsonProperty("kpp")]
        public string Kpp { get; set; }

        [JsonProperty("headKpp")]
        public object HeadKpp { get; set; }

        [JsonProperty("okopfCode")]
        public string OkopfCode { get; set; }

        [JsonProperty("loginDate")]
        public string LoginDate { get; set; }

        [JsonProperty("egrulOkopf")]
        public string EgrulOkopf { get; set; }

        [JsonProperty("egrulOpf")]
        public object EgrulOpf { get; set; }

        [JsonProperty("userOrganization")]
        public object UserOrganization { get; set; }

        /// <summary>
        /// The user roles the specialist-gated predicates search for AUTHORIZED_SPECIALIST. This is
        /// not User.Roles.
        /// </summary>
        [JsonProperty("roles")]
        public string[] Roles { get; set; }

        [JsonProperty("orgRootGuid")]
        public string OrgRootGuid { get; set; }

        [JsonProperty("organizationOlsonTimezone")]
        public string OrganizationOlsonTimezone { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }
        [JsonProperty("middleName")]
        public string MiddleName { get; set; }
        [JsonProperty("orgPosition")]
        public string OrgPosition { get; set; }
        [JsonProperty("orgGuid")]
        public string OrgGuid { get; set; }
        [JsonProperty("orgShortName")]
        public string OrgShortName { get; set; }
        [JsonProperty("orgFullName")]
        public string OrgFullName { get; set; }
        [JsonProperty("privileges")]
        public string[] Privileges { get; set; }
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("anonymousUser")]
        public bool AnonymousUser { get; set; }
        [JsonProperty("registered")]
        public bool Registered { get; set; }

    }
}
