/*
 * Holds three AgreementResource paths under /agreements/work/houses; unlike the agreement
 * services, removal has no :guid token, giving /agreements/work/houses/removal.
 */
using System;

namespace GisGkhHttp.Resource {
  internal static class WorkHouseService {
    static string toUrl(String part) {
      return $"/agreements/work/houses{part}";
    }

    public static AgreementResource addUpdateResource = new AgreementResource(toUrl($"/"));
    public static AgreementResource removalResource = new AgreementResource(toUrl($"/removal"));
    public static AgreementResource searchResource = new AgreementResource(toUrl($"/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
  }
}
