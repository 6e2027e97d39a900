/*
 * Lists AgreementResource paths for work agreement payments under /agreements/work/payment, each
 * built once through toUrl. Single-record actions use a :guid segment, and the version and
 * organization fields use a :documentGuid segment.
 */
using System;

namespace GisGkhHttp.Resource {
  internal static class WorkAgreementPaymentService {
    static String toUrl(String part) {
      return $"/agreements/work/payment{part}";
    }

    /// <summary>
    /// Resolves to /agreements/work/payment/search;page=:page;itemsPerPage=:itemsPerPage.
    /// </summary>
    public static AgreementResource searchResource = new AgreementResource(toUrl($"/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource getResource = new AgreementResource(toUrl($"/:guid"));
    /// <summary>
    /// Trailing slash kept: /agreements/work/payment/.
    /// </summary>
    public static AgreementResource addUpdateResource = new AgreementResource(toUrl($"/"));
    public static AgreementResource removalResource = new AgreementResource(toUrl($"/:guid/removal"));
    public static AgreementResource terminationResource = new AgreementResource(toUrl($"/termination"));
    public static AgreementResource approvalResource = new AgreementResource(toUrl($"/:guid/approval"));

    /* Versions */
    public static AgreementResource versionsResource = new AgreementResource(toUrl($"/:documentGuid/versions"));
    /// <summary>
    /// Shares the /:documentGuid stem with the versions field, giving
    /// /agreements/work/payment/:documentGuid/organizations.
    /// </summary>
    public static AgreementResource updateOrganizationInfoResource = new AgreementResource(toUrl($"/:documentGuid/organizations"));
  }
}
