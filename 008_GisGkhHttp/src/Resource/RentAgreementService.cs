/*
 * Catalogues AgreementResource paths for rent agreements under /agreements/rents, each built once
 * by a static initializer through toUrl. Per-document actions put a :guid or :documentGuid token
 * in a path segment, while annulment, termination, restoration and cancellation use a fixed path
 * with no token. The class is declared without static, yet all its members are static.
 */
using System;

namespace GisGkhHttp.Resource {
  internal class RentAgreementService {
    /// <summary>
    /// Joins the prefix and part with no separator, so toUrl("/search") gives
    /// /agreements/rents/search and part must start with a slash.
    /// </summary>
    static String toUrl(String part) {
      return $"/agreements/rents{part}";
    }

    /// <summary>
    /// Resolves to /agreements/rents/search;page=:page;itemsPerPage=:itemsPerPage, with paging as
    /// semicolon pairs.
    /// </summary>
    public static AgreementResource searchResource = new AgreementResource(toUrl($"/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource refreshAddressesResource = new AgreementResource(toUrl($"/addresses/refresh"));
    public static AgreementResource checkDocumentNumberUniqueResource = new AgreementResource(toUrl($"/check/number/unique"));
    public static AgreementResource annulmentResource = new AgreementResource(toUrl($"/annulment"));
    public static AgreementResource agreementGetResource = new AgreementResource(toUrl($"/:guid"));
    /// <summary>
    /// toUrl("/") keeps the trailing slash, giving /agreements/rents/.
    /// </summary>
    public static AgreementResource agreementActionResource = new AgreementResource(toUrl($"/"));
    public static AgreementResource agreementRemoveResource = new AgreementResource(toUrl($"/:guid/removal"));
    public static AgreementResource terminationResource = new AgreementResource(toUrl($"/termination"));
    public static AgreementResource approvalResource = new AgreementResource(toUrl($"/:guid/approval"));
    public static AgreementResource prolongationResource = new AgreementResource(toUrl($"/:guid/prolongation"));

    /* Versions */
    public static AgreementResource versionsResource = new AgreementResource(toUrl($"/:documentGuid/versions"));
    public static AgreementResource baseListResource = new AgreementResource(toUrl($"/:documentGuid/services/files"));
    /// <summary>
    /// Plural versions before the token: /agreements/rents/versions/:versionGuid.
    /// </summary>
    public static AgreementResource versionResource = new AgreementResource(toUrl($"/versions/:versionGuid"));
    public static AgreementResource restoreResource = new AgreementResource(toUrl($"/restoration"));
    public static AgreementResource updateOrganizationInfoResource = new AgreementResource(toUrl($"/:documentGuid/organizations"));
    public static AgreementResource publishResource = new AgreementResource(toUrl($"/:guid/publishing"));
    public static AgreementResource cancellationResource = new AgreementResource(toUrl($"/cancellation"));
    public static AgreementResource extendedVersionResource = new AgreementResource(toUrl($"/:documentGuid/versions/extended"));

  }
}
