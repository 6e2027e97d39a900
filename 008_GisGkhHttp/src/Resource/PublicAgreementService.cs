/*
 * Holds two AgreementResource search paths under /agreements/public built by toUrl; the events
 * search puts a :guid segment before its paging tokens.
 */
using System;

namespace GisGkhHttp.Resource {
  internal static class PublicAgreementService {
    static string toUrl(String part) {
      return $"/agreements/public{part}";
    }
    public static AgreementResource searchAgreementResource = new AgreementResource(toUrl($"/objects/search{";page=:page;itemsPerPage=:itemsPerPage"}"));
    public static AgreementResource searchHouseEventsResource = new AgreementResource(toUrl($"/events/search{"/:guid"}{";page=:page;itemsPerPage=:itemsPerPage"}"));
  }
}
