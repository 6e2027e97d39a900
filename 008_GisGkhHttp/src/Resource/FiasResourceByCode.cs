/*
 * Declares static NsiResource descriptors for address-level lookups, each written as a full
 * literal path with no shared prefix helper. The fields fall into two groups: paths under
 * "/nsi/fias/based/on/code", and paths under "/nsi/fias/v4" whose field names end in V4. Some
 * V4-named fields reuse one string or point back into the based/on/code tree, so a field name does
 * not always predict its path.
 */
namespace GisGkhHttp.Resource
{
    /// <summary>
    /// Has no ToUrl helper, so every path is spelled out in full. A change to either root has to be
    /// repeated on each field that uses it.
    /// </summary>
    internal static class FiasResourceByCode
    {
        public static NsiResource region =
                new NsiResource("/nsi/fias/based/on/code/regions");

        public static NsiResource autonomy =
                new NsiResource("/nsi/fias/based/on/code/autonomies");

        public static NsiResource area =
                new NsiResource("/nsi/fias/based/on/code/areas");

        public static NsiResource city =
                new NsiResource("/nsi/fias/based/on/code/cities");

        public static NsiResource innerCityArea =
                new NsiResource("/nsi/fias/based/on/code/city/inner/areas");

        public static NsiResource settlement =
                new NsiResource("/nsi/fias/based/on/code/settlements");

        public static NsiResource street =
                new NsiResource("/nsi/fias/based/on/code/streets");

        public static NsiResource additionalArea =
                new NsiResource("/nsi/fias/based/on/code/additional/areas");

        public static NsiResource additionalAreaStreet =
                new NsiResource("/nsi/fias/based/on/code/additional/area/streets");

        public static NsiResource houseNumber =
                new NsiResource("/nsi/fias/based/on/code/house/numbers");

        public static NsiResource building =
                new NsiResource("/nsi/fias/based/on/code/buildings");

        /// <summary>
        /// Named with a capital S because lowercase struct is a C# keyword and cannot name a field
        /// without an @ prefix.
        /// </summary>
        public static NsiResource Struct =
                new NsiResource("/nsi/fias/based/on/code/structs");

        public static NsiResource house =
                new NsiResource("/nsi/fias/based/on/code/houses");

        public static NsiResource strStatuses =
                new NsiResource("/nsi/fias/based/on/code/str/statuses");

        public static NsiResource estStatuses =
                new NsiResource("/nsi/fias/based/on/code/est/statuses");

        /// <summary>
        /// The V4 group starts here. Its region path is "/nsi/fias/v4/regions", parallel to the
        /// based/on/code region path above.
        /// </summary>
        public static NsiResource regionV4 =
                new NsiResource("/nsi/fias/v4/regions");

        public static NsiResource autonomyV4 =
                new NsiResource("/nsi/fias/v4/autonomies");

        public static NsiResource areaV4 =
                new NsiResource("/nsi/fias/v4/areas");

        public static NsiResource cityV4 =
                new NsiResource("/nsi/fias/v4/cities");

        public static NsiResource innerCityAreaV4 =
                new NsiResource("/nsi/fias/v4/city/inner/areas");

        public static NsiResource settlementV4 =
                new NsiResource("/nsi/fias/v4/settlements");

        public static NsiResource planningStructureElementV4 =
                new NsiResource("/nsi/fias/v4/planning/structure/elements");

        public static NsiResource streetV4 =
                new NsiResource("/nsi/fias/v4/streets");

        public static NsiResource additionalAreaV4 =
                new NsiResource("/nsi/fias/v4/additional/areas");

        public static NsiResource additionalAreaStreetV4 =
                new NsiResource("/nsi/fias/v4/additional/area/streets");

        /// <summary>
        /// numberV4, houseNumberV4 and houseFullV4 all hold "/nsi/fias/v4/numbers". They are
        /// separate objects with identical paths.
        /// </summary>
        public static NsiResource numberV4 =
                new NsiResource("/nsi/fias/v4/numbers");

        public static NsiResource houseNumberV4 =
                new NsiResource("/nsi/fias/v4/numbers");

        public static NsiResource buildingV4 =
                new NsiResource("/nsi/fias/v4/houses/buildings");

        /// <summary>
        /// Although named V4, this path lives under
        /// "/nsi/fias/based/on/code/without/additional/levels/houses/structs", not under
        /// "/nsi/fias/v4".
        /// </summary>
        public static NsiResource structV4 =
                new NsiResource("/nsi/fias/based/on/code/without/additional/levels/houses/structs");

        public static NsiResource houseV4 =
                new NsiResource("/nsi/fias/v4/houses");

        public static NsiResource houseFullV4 =
                new NsiResource("/nsi/fias/v4/numbers");

        public static NsiResource strStatusesV4 =
                new NsiResource("/nsi/fias/v4/str/statuses");

        public static NsiResource estStatusesV4 =
                new NsiResource("/nsi/fias/v4/est/statuses");

        /// <summary>
        /// Fixes paging in the query string at itemsPerPage=10 and page=1, so only :houseCode is
        /// variable. For a house code X, the path reads
        /// "/nsi/fias/v4/houses/pagination?houseCode=X&amp;itemsPerPage=10&amp;page=1" once that
        /// token is replaced.
        /// </summary>
        public static NsiResource houseWithPaginationV4 =
                new NsiResource("/nsi/fias/v4/houses/pagination?houseCode=:houseCode&itemsPerPage=10&page=1");

        public static NsiResource fieldStatusV4 =
                new NsiResource("/nsi/fias/v4/field/status");
    }
}
