/*
 * Holds three AgreementResource paths under /agreements/vq; the houses and services lists carry
 * :page and :itemsPerPage tokens, e.g.
 * /agreements/vq/houses;page=:page;itemsPerPage=:itemsPerPage.
 */
using System;

namespace GisGkhHttp.Resource {
  internal static class VolumeQualityAgreementService {
    static string toUrl(String part) {
      return $"/agreements/vq{part}";
    }

    public static AgreementResource housesResource = new AgreementResource(toUrl($"/houses{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource servicesResource = new AgreementResource(toUrl($"/services{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource volumeInfosForDeviceResource = new AgreementResource(toUrl($"/search/device/volume"));
  }
}
