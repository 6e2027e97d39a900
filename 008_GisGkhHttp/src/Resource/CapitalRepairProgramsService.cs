namespace GisGkhHttp.Resource
{
    static class CapitalRepairProgramsService
    {
        /// <summary>
        /// Every programme path gets a "/decision" prefix. For example, "/:guid" becomes
        /// "/capital-repair-programs/api/rest/services/decision/:guid".
        /// </summary>
        static string ToUrl(string part)
        {
            return "/decision" + part;
        }
        /// <summary>
        /// Поиск актуальных версий постановления по критериям
        /// </summary>
        public static CapitalRepairProgramsResource searchResource = new CapitalRepairProgramsResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        /// Получение информации об актуальной версии постановления по его уникальному идентификатору
        /// </summary>
        public static CapitalRepairProgramsResource guidResource = new CapitalRepairProgramsResource(ToUrl("/:guid"));
    }
}
