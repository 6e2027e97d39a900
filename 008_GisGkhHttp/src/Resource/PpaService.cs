/*
 * Builds a fixed catalogue of endpoint descriptors for the /ppa part of the back end, with one
 * public static field per endpoint, each a PpaResource wrapping a path string. Most paths go
 * through toUrl, which puts the /ppa prefix in front. The access-rights group passes its paths as
 * written, and the integration group spells /ppa out itself. Paths carry colon-prefixed tokens
 * such as :guid, :page and :itemsPerPage, which stay literal in the stored string. These tokens
 * appear in three shapes: path segments, semicolon-separated pairs and ?-query pairs. All fields
 * are set once by static initializers when the type is initialised, and none is readonly.
 */
using System;

namespace GisGkhHttp.Resource {
  internal static class PpaService {
    /// <summary>
    /// Joins /ppa and part with no separator, so part must begin with a slash: toUrl("/users")
    /// gives /ppa/users, while toUrl("users") would give /ppausers. A null part interpolates as an
    /// empty string, leaving just /ppa.
    /// </summary>
    static string toUrl(String part) {
      return $"/ppa{part}";
    }

    #region Personal Area

    #region Citizen

    /// <summary>
    /// The trailing slash is kept, so the stored path is /ppa/citizens/ and differs as a string
    /// from /ppa/citizens; other citizen fields, such as the permissions one, extend the stem with
    /// their own segment.
    /// </summary>
    public static PpaResource managementCitizensResource = new PpaResource(toUrl("/citizens/"));
    public static PpaResource citizenPermissionsResource = new PpaResource(toUrl("/citizens/permissions"));

    #endregion

    #region Organization

    /// <summary>
    /// Organization fields share the /ppa/organizations stem and differ only by suffix, so this one
    /// resolves to /ppa/organizations/search and the next to bare /ppa/organizations.
    /// </summary>
    public static PpaResource findOrganizationListResource = new PpaResource(toUrl("/organizations/search"));
    public static PpaResource managementOrganizationResource = new PpaResource(toUrl("/organizations"));
    /// <summary>
    /// Uses the segment branchs, while findOrganizationBranchesInformation uses branches, so the
    /// two resolve to different paths.
    /// </summary>
    public static PpaResource organizationBranchResource = new PpaResource(toUrl("/organizations/branchs"));
    public static PpaResource userPermissionsResource = new PpaResource(toUrl("/organizations/users/permissions"));
    public static PpaResource organizationDetailsResource = new PpaResource(toUrl("/organizations/details"));
    /// <summary>
    /// A string literal inside an interpolation hole is simply concatenated, so the stored path is
    /// /ppa/organizations/chooser/search;page=:page;itemsPerPage=:itemsPerPage, with paging as
    /// semicolon pairs and both tokens left literal.
    /// </summary>
    public static PpaResource organizationsForChoosingComponentResource = new PpaResource(toUrl($"/organizations/chooser/search{";page=:page;itemsPerPage=:itemsPerPage"}"));

    #endregion

    #region User

    public static PpaResource managementUsersResource = new PpaResource(toUrl("/users"));
    /// <summary>
    /// Carries a query string: the result is
    /// /ppa/employee/info?userId=:userId&amp;orgGuid=:orgGuid, two tokens joined by &amp;, under
    /// the singular employee segment rather than employees.
    /// </summary>
    public static PpaResource findEmployeeResource = new PpaResource(toUrl($"/employee/info{"?userId=:userId&orgGuid=:orgGuid"}"));
    /// <summary>
    /// Resolves to /ppa/citizen/info?userId=:userId, with the singular citizen segment rather than
    /// the plural citizens used elsewhere.
    /// </summary>
    public static PpaResource findCitizenResource = new PpaResource(toUrl($"/citizen/info{"?userId=:userId"}"));

    #endregion

    #region OmsTerritory

    /// <summary>
    /// Keeps its trailing slash, giving /ppa/omsTerritory/; the update field is a separate path,
    /// /ppa/omsTerritory/update.
    /// </summary>
    public static PpaResource omsTerritoryResource = new PpaResource(toUrl("/omsTerritory/"));
    public static PpaResource omsTerritoryUpdateResource = new PpaResource(toUrl("/omsTerritory/update"));

    #endregion

    #region SystemSettings

    public static PpaResource systemSettingsResource = new PpaResource(toUrl("/systemsettings"));
    public static PpaResource getAvailableModulesResource = new PpaResource(toUrl("/systemsettings/availableModules"));
    public static PpaResource esiaResource = new PpaResource(toUrl("/esia"));
    /// <summary>
    /// Citizen cabinet premises sit at /ppa/citizens/cabinet/premises;
    /// organizationsCabinetPremisesResource uses the same tail under /ppa/organizations.
    /// </summary>
    public static PpaResource userPremises = new PpaResource(toUrl("/citizens/cabinet/premises"));
    /// <summary>
    /// The :userOid token is a path segment, not a query pair, so the stored path is
    /// /ppa/user/sessions/:userOid.
    /// </summary>
    public static PpaResource findSessionsResource = new PpaResource(toUrl($"/user/sessions{"/:userOid"}"));
    public static PpaResource getDefaultOrganizationSettingsResource = new PpaResource(toUrl("/organizations/settings/default"));
    /// <summary>
    /// Same path, /ppa/organizations/settings, as updateOrganizationSettingsResource; each new call
    /// makes a distinct object, so reassigning one field leaves the other as it was.
    /// </summary>
    public static PpaResource findOrganizationSettingsResource = new PpaResource(toUrl("/organizations/settings"));
    /// <summary>
    /// The query is written in the literal, giving
    /// /ppa/organizations/settings?organizationGuid=:guid; the token name guid differs from the key
    /// organizationGuid.
    /// </summary>
    public static PpaResource guidOrganizationSettingsResource = new PpaResource(toUrl("/organizations/settings?organizationGuid=:guid"));
    public static PpaResource updateOrganizationSettingsResource = new PpaResource(toUrl("/organizations/settings"));
    public static PpaResource organizationRolesResource = new PpaResource(toUrl("/organizations/roles"));
    /// <summary>
    /// Citizen and employee chooser searches use the page and itemsPerPage tokens, e.g.
    /// /ppa/citizens/chooser/search;page=:page;itemsPerPage=:itemsPerPage.
    /// </summary>
    public static PpaResource findCitizenRefsResource = new PpaResource(toUrl($"/citizens/chooser/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static PpaResource findCitizenShortInfosResource = new PpaResource(toUrl($"/citizens/info/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static PpaResource findEmployeeShortInfoResource = new PpaResource(toUrl($"/employees/chooser/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static PpaResource updateEmployeePrivilegesResource = new PpaResource(toUrl($"/employees/privileges"));
    public static PpaResource findEmployeesExtendedInfoResource = new PpaResource(toUrl($"/employees/extended/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static PpaResource findEmployeeWithPrivilegesResource = new PpaResource(toUrl($"/employee/privileges/search"));
    /// <summary>
    /// Resolves to /ppa/organization/positions?organizationGuid=:organizationGuid, where key and
    /// token share a name, under singular organization.
    /// </summary>
    public static PpaResource findPositionsInOrganizationResource = new PpaResource(toUrl($"/organization/positions{"?organizationGuid=:organizationGuid"}"));
    /// <summary>
    /// Trailing slash kept: /ppa/current/user/; invalidateSession extends the same stem to
    /// /ppa/current/user/logout.
    /// </summary>
    public static PpaResource getCurrentUserResource = new PpaResource(toUrl($"/current/user/"));
    public static PpaResource updatePaymentInformationResource = new PpaResource(toUrl($"/payments/info"));
    public static PpaResource refreshOrganizationRolesResource = new PpaResource(toUrl($"/organizations/roles/refresh"));
    public static PpaResource findOrganizationRolesResource = new PpaResource(toUrl($"/organizations/roles/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static PpaResource adminRolesCreateResource = new PpaResource(toUrl($"/roles/create/request"));
    public static PpaResource resendRoleForApprovalResource = new PpaResource(toUrl($"/roles/resend/approval"));
    public static PpaResource blockOrDiscardRoleResource = new PpaResource(toUrl($"/roles/block"));
    public static PpaResource registerAdminOfGeneralMeetingOrganizationRoleResource = new PpaResource(toUrl($"/organizations/role/admin"));
    public static PpaResource registerCitizenRoleResource = new PpaResource(toUrl($"/citizens/role/admin"));
    public static PpaResource updateAttachmentsRoleAuxiliaryResource = new PpaResource(toUrl($"/citizens/auxiliary/info"));
    public static PpaResource considerRoleResource = new PpaResource(toUrl($"/citizens/role/consider"));
    public static PpaResource findRoleWithHouseResource = new PpaResource(toUrl($"/citizens/role/search"));
    public static PpaResource unblockRoleResource = new PpaResource(toUrl($"/roles/unblock"));
    public static PpaResource organizationRolesOktmosResource = new PpaResource(toUrl($"/organizations/roles/oktmos"));
    public static PpaResource organizationRolesRegionResource = new PpaResource(toUrl($"/organizations/roles/region"));
    public static PpaResource localGovAuthoritiesOfExecutiveAuthorityInChargeOfGovResidentialControlResource = new PpaResource(toUrl($"/executiveauthorityinchargeofgovresidentialcontrol/localgovauthorities"));
    public static PpaResource getDefaultSystemSettingsResource = new PpaResource(toUrl($"/systemsettings/default"));
    public static PpaResource connectedHousesInRegistryResource = new PpaResource(toUrl($"/houses/connected/registry/search"));
    public static PpaResource findRoleWithHouseInfoResource = new PpaResource(toUrl($"/role/with/house/search"));
    public static PpaResource findUserDefaultPremiseWithAlertsResource = new PpaResource(toUrl($"/citizens/cabinet/info"));
    /// <summary>
    /// The :guid segment comes from a nested literal, giving /ppa/admininfo/organization/:guid;
    /// findAuxiliaryCitizenInfoResource follows the same form under admininfo/citizen.
    /// </summary>
    public static PpaResource findOrganizationAdminOfGeneralMeetingInApartmentHouseInfoResource = new PpaResource(toUrl($"/admininfo/organization{"/:guid"}"));
    public static PpaResource findAuxiliaryCitizenInfoResource = new PpaResource(toUrl($"/admininfo/citizen{"/:guid"}"));
    public static PpaResource findLinkBetweenOrganizationAndAccountResource = new PpaResource(toUrl($"/organization/account"));
    public static PpaResource blockOrganizationResource = new PpaResource(toUrl($"/organizations/block"));
    public static PpaResource unblockOrganizationResource = new PpaResource(toUrl($"/organizations/unblock"));
    public static PpaResource blockCitizenResource = new PpaResource(toUrl($"/citizens/block"));
    public static PpaResource unblockCitizenResource = new PpaResource(toUrl($"/citizens/unblock"));
    public static PpaResource blockEmployeeResource = new PpaResource(toUrl($"/employees/block"));
    public static PpaResource unblockEmployeeResource = new PpaResource(toUrl($"/employees/unblock"));
    public static PpaResource findAccountForCitizenResource = new PpaResource(toUrl($"/citizen/account/search"));
    public static PpaResource findAccountsForUserResource = new PpaResource(toUrl($"/accounts/for/user"));
    public static PpaResource invalidateSession = new PpaResource(toUrl("/current/user/logout"));
    /// <summary>
    /// Both this field and userSettingsResource resolve to /ppa/user/settings but are separate
    /// PpaResource instances.
    /// </summary>
    public static PpaResource findUserSettingsResource = new PpaResource(toUrl($"/user/settings"));
    public static PpaResource userSettingsResource = new PpaResource(toUrl($"/user/settings"));
    public static PpaResource updateCitizenInfoResource = new PpaResource(toUrl($"/citizens/updateInfo"));
    public static PpaResource updateEmployeeInfoResource = new PpaResource(toUrl($"/employees/updateInfo"));
    public static PpaResource organizationAccountRefreshResource = new PpaResource(toUrl($"/organization/account/refresh"));
    public static PpaResource addOrganizationRolesResource = new PpaResource(toUrl($"/organization/roles/add"));
    /// <summary>
    /// Paging keys here match their tokens:
    /// /ppa/organizations/appeal/sending;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage,
    /// unlike the page and itemsPerPage tokens used by most other search fields.
    /// </summary>
    public static PpaResource findOrganizationsForAppealSendingResource = new PpaResource(toUrl($"/organizations/appeal/sending{";pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"}"));
    public static PpaResource findOrganizationsForAppealSendingFormResource = new PpaResource(toUrl($"/organizations/appeal/sending/form{";pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"}"));
    public static PpaResource findOrganizationsForAppealEscalationResource = new PpaResource(toUrl($"/organizations/appeal/escalation"));
    public static PpaResource organizationsCabinetPremisesResource = new PpaResource(toUrl($"/organizations/cabinet/premises"));
    public static PpaResource getDefaultAppealsSettingsResource = new PpaResource(toUrl($"/appealssettings/default"));
    /// <summary>
    /// findAppealsSettingsResource and updateAppealsSettingsResource both resolve to
    /// /ppa/appealssettings.
    /// </summary>
    public static PpaResource findAppealsSettingsResource = new PpaResource(toUrl($"/appealssettings"));
    public static PpaResource updateAppealsSettingsResource = new PpaResource(toUrl($"/appealssettings"));
    public static PpaResource discardRolesResource = new PpaResource(toUrl($"/roles/discard"));
    public static PpaResource findUserAgreementResource = new PpaResource(toUrl($"/useragreement"));
    public static PpaResource signUserAgreementResource = new PpaResource(toUrl($"/useragreement/sign"));
    /// <summary>
    /// Key and token names differ: the path is
    /// /ppa/organizations/admin/gov/search;pageIndex=:page;elementsPerPage=:itemsPerPage, so the
    /// keys are pageIndex and elementsPerPage while the tokens stay :page and :itemsPerPage.
    /// </summary>
    public static PpaResource organizationsAdminGovSearchResource = new PpaResource(toUrl($"/organizations/admin/gov/search{";pageIndex=:page;elementsPerPage=:itemsPerPage"}"));
    public static PpaResource findCitizenRolesForGovControlResource = new PpaResource(toUrl($"/citizens/role/gov/search{";pageIndex=:page;elementsPerPage=:itemsPerPage"}"));
    public static PpaResource getSupportSystemSettingsResource = new PpaResource(toUrl($"/systemsettings/support"));
    public static PpaResource getSupportSystemSettingsPhoneResource = new PpaResource(toUrl($"/systemsettings/support/phone"));
    /// <summary>
    /// The only support-phone path under open, and it carries a query token:
    /// /ppa/systemsettings/open/support/phone?regionCode=:regionCode.
    /// </summary>
    public static PpaResource getSupportSystemSettingsPhoneOpenResource = new PpaResource(toUrl($"/systemsettings/open/support/phone{"?regionCode=:regionCode"}"));
    public static PpaResource planStatRegionalSetting = new PpaResource(toUrl($"/planStatRegionalSetting"));
    public static PpaResource updateAttachmentsRoleResource = new PpaResource(toUrl("/citizens/role/attachments"));
    public static PpaResource checkOrganizationRolesResource = new PpaResource(toUrl($"/organization/roles/check"));
    public static PpaResource authorityRolesResource = new PpaResource(toUrl($"/authority/roles"));
    public static PpaResource authorityRolesSearchResource = new PpaResource(toUrl($"/authority/roles/search{";pageIndex=:page;elementsPerPage=:itemsPerPage"}"));
    public static PpaResource authorityRolesManagedSearchResource = new PpaResource(toUrl($"/authority/roles/managed/search{";pageIndex=:page;elementsPerPage=:itemsPerPage"}"));
    public static PpaResource getSettingAuthCheckResource = new PpaResource(toUrl($"/settings/auth/check"));
    public static PpaResource findPresetOrganizationRolesResource = new PpaResource(toUrl("/organizations/presetroles"));
    public static PpaResource findSupplierInformationsResource = new PpaResource(toUrl($"/supplier/info/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static PpaResource informationProvidersOrgByGuid = new PpaResource(toUrl($"/public/organizations/orgByGuid"));
    /// <summary>
    /// Paging here is a query string joined by &amp;,
    /// /ppa/public/organizations/searchByOrg?pageIndex=:pageIndex&amp;elementsPerPage=:elementsPerPage,
    /// not the semicolon form.
    /// </summary>
    public static PpaResource informationProvidersSearchByOrg = new PpaResource(toUrl($"/public/organizations/searchByOrg{"?pageIndex=:pageIndex&elementsPerPage=:elementsPerPage"}"));
    /// <summary>
    /// Count variant of the search-by-organization path with no paging,
    /// /ppa/public/organizations/searchByOrg/count.
    /// </summary>
    public static PpaResource informationProvidersSearchByOrgCount = new PpaResource(toUrl($"/public/organizations/searchByOrg/count"));
    public static PpaResource informationProvidersSearchByTerritory = new PpaResource(toUrl($"/public/organizations/searchByTerritory{"?pageIndex=:pageIndex&elementsPerPage=:elementsPerPage"}"));
    /// <summary>
    /// The russian post agreement fields all share /ppa/russian/post/agreements; the two sending
    /// paths append /sending to the signing and cancellation paths.
    /// </summary>
    public static PpaResource russianPostAgreementsSigning = new PpaResource(toUrl($"/russian/post/agreements/signing"));
    public static PpaResource russianPostAgreementsCancellation = new PpaResource(toUrl($"/russian/post/agreements/cancellation"));
    public static PpaResource russianPostAgreementsSending = new PpaResource(toUrl($"/russian/post/agreements/signing/sending"));
    public static PpaResource russianPostAgreementsCancellationSending = new PpaResource(toUrl($"/russian/post/agreements/cancellation/sending"));
    public static PpaResource russianPostAgreementsIsSigned = new PpaResource(toUrl($"/russian/post/agreements/is/signed"));
    public static PpaResource refusePostAgreement = new PpaResource(toUrl($"/russian/post/agreements/refuse"));
    public static PpaResource isRefusedPostAgreement = new PpaResource(toUrl($"/russian/post/agreements/is/refused"));
    public static PpaResource findInformationInteractionUserAgreementResource = new PpaResource(toUrl($"/information/interaction/agreements"));
    public static PpaResource signInformationInteractionUserAgreementResource = new PpaResource(toUrl($"/information/interaction/agreements/signing"));
    /// <summary>
    /// This check path, /ppa/information/interaction/is/signed, lacks the agreements segment that
    /// the next field's /ppa/information/interaction/agreements/is/signed has.
    /// </summary>
    public static PpaResource checkInformationInteractionUserAgreementResource = new PpaResource(toUrl($"/information/interaction/is/signed"));
    public static PpaResource checkIsSignedInformationInteractionUserAgreementResource = new PpaResource(toUrl($"/information/interaction/agreements/is/signed"));
    /// <summary>
    /// Uses the semicolon form with mismatched names,
    /// /ppa/paying/agent/search;pageIndex=:page;elementsPerPage=:itemsPerPage.
    /// </summary>
    public static PpaResource findPayingAgentsResource = new PpaResource(toUrl($"/paying/agent/search{";pageIndex=:page;elementsPerPage=:itemsPerPage"}"));
    public static PpaResource findPayingAgreementsResource = new PpaResource(toUrl($"/paying/agreement/search{";pageIndex=:page;elementsPerPage=:itemsPerPage"}"));
    public static PpaResource createPayingAgentResource = new PpaResource(toUrl($"/paying/agent"));
    /// <summary>
    /// The :payingAgentGuid token is typed straight into the literal rather than through a nested
    /// hole; the result has the same form, /ppa/paying/agent/approve/:payingAgentGuid.
    /// </summary>
    public static PpaResource approvePayingAgentResource = new PpaResource(toUrl($"/paying/agent/approve/:payingAgentGuid"));
    public static PpaResource discardPayingAgentResource = new PpaResource(toUrl($"/paying/agent/discard"));
    public static PpaResource removePayingAgentResource = new PpaResource(toUrl($"/paying/agent/remove/:payingAgentGuid"));
    public static PpaResource addPayingAgreementResource = new PpaResource(toUrl($"/paying/agreement/add"));
    public static PpaResource updatePayingAgreementResource = new PpaResource(toUrl($"/paying/agreement"));
    public static PpaResource findContractorsResource = new PpaResource(toUrl($"/paying/agent/contractor"));

    #endregion

    #region AccessRight

    /// <summary>
    /// From here the access-rights fields skip toUrl and pass the path as written, so this stores
    /// /access/rights/request/add with no /ppa prefix; a $ on a literal without holes leaves it
    /// unchanged.
    /// </summary>
    public static PpaResource addAccessRightRequestResource = new PpaResource($"/access/rights/request/add");
    public static PpaResource addAccessRightRequestForBillingOfficeResource = new PpaResource($"/access/rights/for/billing/office/request/add");
    public static PpaResource addAccessRightRequestForOperatorResource = new PpaResource($"/access/rights/for/operator/request/add");
    public static PpaResource acceptAccessRightRequestResource = new PpaResource($"/access/rights/request/accept");
    public static PpaResource discardAccessRightRequestResource = new PpaResource($"/access/rights/request/discard");
    public static PpaResource revokeAccessRightRequestResource = new PpaResource($"/access/rights/request/revoke");
    /// <summary>
    /// Without toUrl the nested literal still concatenates, giving
    /// /access/rights/requests;pageIndex=:page;elementsPerPage=:itemsPerPage.
    /// </summary>
    public static PpaResource findAccessRightInfoResource = new PpaResource($"/access/rights/requests{";pageIndex=:page;elementsPerPage=:itemsPerPage"}");
    public static PpaResource findAccessRightRecipientsResource = new PpaResource($"/access/rights/recipients{";pageIndex=:page;elementsPerPage=:itemsPerPage"}");
    public static PpaResource findAccessRightProvidersResource = new PpaResource($"/access/rights/providers{";pageIndex=:page;elementsPerPage=:itemsPerPage"}");
    public static PpaResource findAllOrganizationsInRequestsResource = new PpaResource($"/access/rights/request/organization/all");
    public static PpaResource findDelegatedAccessRightResource = new PpaResource($"/access/rights/delegated");
    public static PpaResource refuseAccessRightsResource = new PpaResource($"/access/rights/refuse");
    /// <summary>
    /// A single semicolon pair with its own token:
    /// /access/rights/available/information/types/for/rgis_or_mis;active=:active.
    /// </summary>
    public static PpaResource findAvailableForDelegationToRgisOrMisInformationTypesResource = new PpaResource($"/access/rights/available/information/types/for/rgis_or_mis{";active=:active"}");
    public static PpaResource findDelegatedInformationTypesResource = new PpaResource($"/access/rights/delegated/information/types");
    public static PpaResource findAvailableForDelegationToOtherPersonsResource = new PpaResource($"/access/rights/available/information/types/for/other/persons");
    public static PpaResource findAvailableForDelegationToBillingOfficeResource = new PpaResource($"/access/rights/available/information/types/for/billing/office");
    /// <summary>
    /// Starts as null and nothing in this class assigns it, so any reader must allow for null; the
    /// same holds for the memoized field below.
    /// </summary>
    public static PpaResource getAvailableForDelegationOrgsWithRolesPromise = null;
    public static PpaResource getAvailableForDelegationOrgsWithRolesMemoized = null;
    /// <summary>
    /// Unlike the two null fields above, this one is built, with the path
    /// /access/rights/used/providers as written.
    /// </summary>
    public static PpaResource getAvailableForDelegationOrgsWithRolesResource = new PpaResource($"/access/rights/used/providers");


    /// <summary>
    /// A BackendResource, not a PpaResource, built from an empty first argument and the literal
    /// path /ext-bus-ppa-ie-service/import/ with its trailing slash; it does not use toUrl.
    /// </summary>
    public static BackendResource importResource = new BackendResource("", $"/ext-bus-ppa-ie-service/import/");
    public static PpaResource getAavailableInformationTypesAttributesResource = new PpaResource($"/access/rights/available/information/types/attributes");
    public static PpaResource findOrganizationSummaryResponseResource = new PpaResource($"/access/rights/organizations/summary");
    public static PpaResource acceptAllRequestsResource = new PpaResource($"/access/rights/accept/all/requests");
    public static PpaResource discardAllRequestsResource = new PpaResource($"/access/rights/discard/all/requests");
    public static PpaResource saveToApprovalAccessRightRequestResource = new PpaResource($"/access/rights/request/save/to/approval");
    /// <summary>
    /// These information-type fields in the same group do call toUrl, so they gain the prefix, e.g.
    /// /ppa/information/type/for/organization/roles, while the /access/rights neighbours do not.
    /// </summary>
    public static PpaResource InformationTypesForOrganizationRoleResource = new PpaResource(toUrl($"/information/type/for/organization/roles"));
    public static PpaResource InformationTypesForOrganizationRoleWithNsiResource = new PpaResource(toUrl($"/information/type/for/organization/roles/with/nsi"));
    public static PpaResource findAvailableForDelegationInformationTypesResource = new PpaResource($"/access/rights/available/information/types");
    public static PpaResource findOrganizationRolesWithConstraints = new PpaResource(toUrl($"/organizations/roles/with/constraints"));
    /// <summary>
    /// Uses branches here, resolving to
    /// /ppa/organizations/branches/information;page=:page;itemsPerPage=:itemsPerPage.
    /// </summary>
    public static PpaResource findOrganizationBranchesInformation = new PpaResource(toUrl($"/organizations/branches/information{";page=:page;itemsPerPage=:itemsPerPage"}"));
    /// <summary>
    /// Also starts as null and is not assigned in this class, so readers must allow for null.
    /// </summary>
    public static PpaResource findUserDefaultPremiseWithAlertsPromise = null;

    #endregion

    #region Integration

    /// <summary>
    /// These export paths write the /ppa prefix into the literal instead of calling toUrl; the
    /// result equals what toUrl("/export/public/authority/roles") returns.
    /// </summary>
    public static PpaResource exportAuthorityResource = new PpaResource("/ppa/export/public/authority/roles");
    public static PpaResource exportInformationProvidersByTerritory = new PpaResource("/ppa/export/public/information/providers/by/territory");
    public static PpaResource exportInformationProviders = new PpaResource("/ppa/export/public/information/providers");

    #endregion

    #region Appeals

    /// <summary>
    /// Two query tokens joined by &amp;:
    /// /ppa/citizens/info/forAppeals?citizenGuid=:citizenGuid&amp;appealGuid=:appealGuid.
    /// </summary>
    public static PpaResource getCitizenShortInfoForAppealsResource = new PpaResource(toUrl($"/citizens/info/forAppeals{"?citizenGuid=:citizenGuid&appealGuid=:appealGuid"}"));

    #endregion

    #region

    /// <summary>
    /// The responsible-person registry fields share /ppa/registry/responsible/person; search pages
    /// with :page and :itemsPerPage semicolon tokens.
    /// </summary>
    public static PpaResource findResponsiblePersonsResource = new PpaResource(toUrl($"/registry/responsible/person/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static PpaResource createResponsiblePersonsResource = new PpaResource(toUrl($"/registry/responsible/person/add"));
    /// <summary>
    /// The :personGuid token is written inline as the last segment,
    /// /ppa/registry/responsible/person/remove/:personGuid.
    /// </summary>
    public static PpaResource removeResponsiblePersonsResource = new PpaResource(toUrl($"/registry/responsible/person/remove/:personGuid"));

    #endregion
    #endregion
  }
}
