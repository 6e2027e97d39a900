namespace GisGkhHttp.Resource.ServiceResources
{
    /// <summary>
    /// Holds the addresses for technical-state records and inspection protocols. Each field is a
    /// TechStateResource built from a part under "/inspections".
    /// </summary>
    static class InspectionsService
    {

        /// <summary>
        /// Every field here gets the same base directory, so it is written once.
        /// </summary>
        private static string ToUrl(string part)
        {
            // ToUrl("/:guidInspections/:guidHouse") gives
            // "/inspections/:guidInspections/:guidHouse", which needs two placeholders filled.
            // ToUrl("/") gives "/inspections/".
            return "/inspections" + part;
        }

        /// <summary>
        /// Поиск техсостояний и протоколов обследований
        /// </summary>
        public static TechStateResource SearchResource = new TechStateResource(ToUrl("/search"));

        /// <summary>
        /// Добавление/редактирование техсостояния и протокола обследования
        /// </summary>
        public static TechStateResource AddAndEditResource = new TechStateResource(ToUrl("/"));

        /// <summary>
        /// Просмотр/удаление техсостояния и протокола обследования
        /// </summary>
        public static TechStateResource ViewsResource = new TechStateResource(ToUrl("/:guidInspections/:guidHouse"));

        /// <summary>
        /// Удаление техсостояния и протокола обследования
        /// </summary>
        public static TechStateResource DeleteResource = new TechStateResource(ToUrl("/delete"));

        /// <summary>
        /// Публикация техсостояния и протокола обследования
        /// </summary>
        public static TechStateResource PublishResource = new TechStateResource(ToUrl("/publish"));

        /// <summary>
        /// Аннулирование техсостояния и протокола обследования
        /// </summary>
        public static TechStateResource AnnulResource = new TechStateResource(ToUrl("/annul"));
    }
}
