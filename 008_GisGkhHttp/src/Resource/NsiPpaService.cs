/*
 * Declares static NsiResource descriptors for organization, employee and information-system
 * reference lists under "/nsi/ppa", built by ToUrl; two of them take a query token.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class NsiPpaService
    {
        /// <summary>
        /// Concatenates "/nsi/ppa" with the suffix, query string included.
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/nsi/ppa" + part;
        }

        public static NsiResource OrganizationRolesResource =
                new NsiResource(ToUrl("/organization/roles"));

        public static NsiResource EmployeeRolesResource =
                new NsiResource(ToUrl("/employee/roles"));

        /// <summary>
        /// Resolves to "/nsi/ppa/timezones?regionGuid=:regionGuid", passing the region token as a
        /// query value instead of a path segment.
        /// </summary>
        public static NsiResource TimezonesResource =
                new NsiResource(ToUrl("/timezones?regionGuid=:regionGuid"));

        /// <summary>
        /// Uses a singular timezone segment and a :guid query token, giving
        /// "/nsi/ppa/timezone/olson?guid=:guid".
        /// </summary>
        public static NsiResource OlsonTimezonesResource =
                new NsiResource(ToUrl("/timezone/olson?guid=:guid"));

        public static NsiResource PersonsTypeResource =
                new NsiResource(ToUrl("/persons/types"));

        /// <summary>
        /// Resolves to "/nsi/ppa/information/system/block/reasons"; the next two fields share the
        /// information segment.
        /// </summary>
        public static NsiResource InformationSystemBlockReasonResource =
                new NsiResource(ToUrl("/information/system/block/reasons"));

        public static NsiResource InformationSystemsTypesResource =
                new NsiResource(ToUrl("/information/system/types"));

        public static NsiResource InformationTypesResource =
                new NsiResource(ToUrl("/information/types"));

        public static NsiResource NormativeLegalActTypeResource =
                new NsiResource(ToUrl("/normative/legal/act/types"));

        public static NsiResource OperatorGrantAccessRejectionReasonResource =
                new NsiResource(ToUrl("/operator/grant/access/rejection/reasons"));

        public static NsiResource findActivityTypeResource =
                new NsiResource(ToUrl("/activity/types"));
    }
}
