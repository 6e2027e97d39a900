/*
 * Defines AgreementResource paths under /agreements/rso, covering the agreement itself plus its
 * houses, quality metrics, planned volumes, tariffs and consumption rates, all built through toUrl
 * by static initializers.
 */
using System;

namespace GisGkhHttp.Resource {
  internal static class RsoService {
    static String toUrl(String part) {
      return $"/agreements/rso{part}";
    }

    /// <summary>
    /// An empty suffix leaves the bare prefix /agreements/rso, the base path the other fields
    /// extend.
    /// </summary>
    public static AgreementResource RsoResource = new AgreementResource(toUrl($""));
    public static AgreementResource RsoDataResource = new AgreementResource(toUrl($"/:guid"));
    public static AgreementResource RsoUpdateResource = new AgreementResource(toUrl($"/update/all"));
    /// <summary>
    /// Here the :guid follows versions, /agreements/rso/versions/:guid, the reverse of the
    /// /:guid/approval layout used next.
    /// </summary>
    public static AgreementResource RsoVersionsResource = new AgreementResource(toUrl($"/versions/:guid"));
    public static AgreementResource RsoApprovalResource = new AgreementResource(toUrl($"/:guid/approval"));
    public static AgreementResource RsoAnnulmentResource = new AgreementResource(toUrl($"/annulment"));
    public static AgreementResource RsoTerminationResource = new AgreementResource(toUrl($"/termination"));
    public static AgreementResource RsoProlongationResource = new AgreementResource(toUrl($"/prolongation"));
    /// <summary>
    /// Resolves to /agreements/rso/search;page=:page;itemsPerPage=:itemsPerPage.
    /// </summary>
    public static AgreementResource RsoSearchResource = new AgreementResource(toUrl($"/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource RsoMetricSearchResource = new AgreementResource(toUrl($"/quality/metric/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource RsoHouseSearchResource = new AgreementResource(toUrl($"/houses/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    /// <summary>
    /// Paging is fixed in the literal, not tokenized: the path is always
    /// /agreements/rso/rate/consumption/search;page=1;itemsPerPage=100, so it always names page 1
    /// with 100 items per page.
    /// </summary>
    public static AgreementResource RsoConsumptionSearchResource = new AgreementResource(toUrl($"/rate/consumption/search{";page=1;itemsPerPage=100"}"));
    /// <summary>
    /// Same fixed page=1;itemsPerPage=100 as the consumption search.
    /// </summary>
    public static AgreementResource RsoTariffSearchResource = new AgreementResource(toUrl($"/tariff/search{";page=1;itemsPerPage=100"}"));
    /// <summary>
    /// Tokenized paging under /agreements/rso/planned/volume/temperatures, while the matching edit
    /// field uses the shorter /planned/volume.
    /// </summary>
    public static AgreementResource RsoTemperatureSearchResource = new AgreementResource(toUrl($"/planned/volume/temperatures{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource RsoEditMetricResource = new AgreementResource(toUrl($"/quality/metric"));
    public static AgreementResource RsoSingleEditMetricResource = new AgreementResource(toUrl($"/quality/metric/single"));
    public static AgreementResource RsoEditTemperatureResource = new AgreementResource(toUrl($"/planned/volume"));
    public static AgreementResource RsoHouseResource = new AgreementResource(toUrl($"/houses"));
    public static AgreementResource RsoFeedResource = new AgreementResource(toUrl($"/planned/volume/feeds"));
    public static AgreementResource RsoSynchronizeResource = new AgreementResource(toUrl($"/:guid/synchronize"));
    public static AgreementResource RsoSideResource = new AgreementResource(toUrl($"/:guid/allow/editing/second/side"));
    public static AgreementResource RsoAsyncResource = new AgreementResource(toUrl($"/:guid/async/required"));

  }
}
