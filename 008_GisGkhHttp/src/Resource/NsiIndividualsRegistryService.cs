/*
 * Holds a single NsiResource descriptor for identification document types, built by ToUrl as
 * "/nsi/individuals/identification/documents".
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class NsiIndividualsRegistryService
    {
        private static String ToUrl(String part)
        {
            return "/nsi/individuals" + part;
        }

        /**
         * Типы документов, удостоверяющих личность
         */
        public static NsiResource IdentificationDocumentsResource =
                new NsiResource(ToUrl("/identification/documents"));
    }
}
