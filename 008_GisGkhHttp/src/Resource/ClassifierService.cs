/*
 * Declares static NsiResource descriptors for classifier lookups, all built through ToUrl under
 * the "/nsi/classifiers" root. The fields are independent and set before first use; none depends
 * on another or on call order.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class ClassifierService
    {
        /// <summary>
        /// Concatenates "/nsi/classifiers" with the suffix; an empty suffix gives the root itself,
        /// which is what AllClassifiersResource uses.
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/nsi/classifiers" + part;
        }

        public static NsiResource AllClassifiersResource =
                new NsiResource(ToUrl(""));

        public static NsiResource OkfsResource =
                new NsiResource(ToUrl("/okfs"));

        public static NsiResource OktmoResource =
                new NsiResource(ToUrl("/oktmo"));

        public static NsiResource OktmoSearchResource =
                new NsiResource(ToUrl("/oktmo/search;page=:page;itemsPerPage=:itemsPerPage"));

        public static NsiResource OkoguResource =
                new NsiResource(ToUrl("/okogu"));

        public static NsiResource OkopfResource =
                new NsiResource(ToUrl("/okopf"));

        public static NsiResource OkeiResource =
                new NsiResource(ToUrl("/okei"));

        public static NsiResource OktmoRegionRootsResource =
                new NsiResource(ToUrl("/oktmo/region/roots"));

        public static NsiResource OktmoRegionSearchResource =
                new NsiResource(ToUrl("/oktmo/region/search"));

        /**
         * БИК 
         */
        public static NsiResource BikResource =
            new NsiResource(ToUrl("/bik"));

        /// <summary>
        /// Puts "entity" before "bik", giving "/nsi/classifiers/entity/bik". This is a sibling of
        /// the plain "/nsi/classifiers/bik" path, not a child of it, and OksmEntityResource follows
        /// the same pattern.
        /// </summary>
        public static NsiResource BikResourceEntity =
                new NsiResource(ToUrl("/entity/bik"));

        /**
         * Получить БИК по контексту 
         */
        public static NsiResource BikContextSearch =
            new NsiResource(ToUrl("/bik/context/search"));

        /**
         * ОКСМ
         */
        public static NsiResource OksmResource =
                new NsiResource(ToUrl("/oksm"));

        public static NsiResource OksmEntityResource =
                new NsiResource(ToUrl("/entity/oksm"));

        public static NsiResource OldMoscowAreaResource =
                new NsiResource(ToUrl("/find/old/moscow/oktmo/codes"));

        public static NsiResource NewMoscowAreaResource =
                new NsiResource(ToUrl("/find/new/moscow/oktmo/codes"));


        /// <summary>
        /// Shares the okei segment with OkeiResource but adds a
        /// ;forceSaveOnSpellErrors=:forceSaveOnSpellErrors parameter, whose token is left unfilled
        /// here.
        /// </summary>
        public static NsiResource okeiCreateUpdate =
                new NsiResource(ToUrl("/okei;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

        public static NsiResource okeiRemove =
                new NsiResource(ToUrl("/okei/remove"));

        /// <summary>
        /// Carries a fixed query string and resolves to "/nsi/classifiers/okei?actual=true"; unlike
        /// the tokenised paths, nothing in it needs filling.
        /// </summary>
        public static NsiResource okeiActual =
                new NsiResource(ToUrl("/okei?actual=true"));

    }

}
