/*
 * Lists AgreementResource paths for rent agreement payments under /agreements/rents/payment, each
 * set once through toUrl with :guid or :documentGuid tokens left literal. The class is not static,
 * but every member is, so an instance carries no state.
 */
using System;

namespace GisGkhHttp.Resource {
  internal class RentAgreementPaymentService {
    static String toUrl(String part) {
      return $"/agreements/rents/payment{part}";
    }

    public static AgreementResource getResource = new AgreementResource(toUrl($"/:guid"));
    public static AgreementResource addUpdateResource = new AgreementResource(toUrl($"/"));
    public static AgreementResource removalResource = new AgreementResource(toUrl($"/:guid/removal"));
    public static AgreementResource terminationResource = new AgreementResource(toUrl($"/termination"));
    public static AgreementResource approvalResource = new AgreementResource(toUrl($"/:guid/approval"));
    public static AgreementResource restorationResource = new AgreementResource(toUrl($"/:guid/restoration"));

    /* Versions */
    public static AgreementResource versionsResource = new AgreementResource(toUrl($"/:documentGuid/versions"));
    /// <summary>
    /// Singular version here, /agreements/rents/payment/version/:versionGuid, unlike the plural
    /// versions path in the rent service.
    /// </summary>
    public static AgreementResource versionResource = new AgreementResource(toUrl($"/version/:versionGuid"));
  }
}
