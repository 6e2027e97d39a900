/*
 * Catalogues AgreementResource paths for work acts under /agreements/work/act, built through toUrl
 * by static initializers. Most fields reuse the suffixes of the rent agreement service under this
 * prefix, for example /:guid/approval and /:documentGuid/versions. Per-document actions carry a
 * :guid or :documentGuid segment left literal in the string.
 */
using System;

namespace GisGkhHttp.Resource {
  internal static class WorkActService {
    static String toUrl(String part) {
      return $"/agreements/work/act{part}";
    }

    /// <summary>
    /// Resolves to /agreements/work/act/search;page=:page;itemsPerPage=:itemsPerPage.
    /// </summary>
    public static AgreementResource searchResource = new AgreementResource(toUrl($"/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    /// <summary>
    /// Annulment, termination, restoration and cancellation carry no token in the path, e.g.
    /// /agreements/work/act/annulment.
    /// </summary>
    public static AgreementResource annulWorkActResource = new AgreementResource(toUrl($"/annulment"));
    public static AgreementResource agreementGetResource = new AgreementResource(toUrl($"/:guid"));
    /// <summary>
    /// toUrl("/") keeps the trailing slash, giving /agreements/work/act/.
    /// </summary>
    public static AgreementResource agreementActionResource = new AgreementResource(toUrl($"/"));
    public static AgreementResource agreementRemoveResource = new AgreementResource(toUrl($"/:guid/removal"));
    public static AgreementResource terminationResource = new AgreementResource(toUrl($"/termination"));
    public static AgreementResource approvalResource = new AgreementResource(toUrl($"/:guid/approval"));
    public static AgreementResource prolongationResource = new AgreementResource(toUrl($"/:guid/prolongation"));

    /* Versions */
    public static AgreementResource versionsResource = new AgreementResource(toUrl($"/:documentGuid/versions"));
    public static AgreementResource baseListResource = new AgreementResource(toUrl($"/:documentGuid/services/files"));
    public static AgreementResource versionResource = new AgreementResource(toUrl($"/versions/:versionGuid"));
    public static AgreementResource restoreResource = new AgreementResource(toUrl($"/restoration"));
    public static AgreementResource updateOrganizationInfoResource = new AgreementResource(toUrl($"/:documentGuid/organizations"));
    public static AgreementResource publishResource = new AgreementResource(toUrl($"/:guid/publishing"));
    public static AgreementResource cancellationResource = new AgreementResource(toUrl($"/cancellation"));
    public static AgreementResource extendedVersionResource = new AgreementResource(toUrl($"/:documentGuid/versions/extended"));
  }
}
