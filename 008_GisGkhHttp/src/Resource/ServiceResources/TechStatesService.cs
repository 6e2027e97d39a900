
namespace GisGkhHttp.Resource.ServiceResources
{
    /// <summary>
    /// Holds the route templates for technical-condition records; every path is built by ToUrl, so
    /// all of them share the same "/techstates" prefix.
    /// </summary>
    internal static class TechStatesService
    {
        #region Методы поиска

        /// <summary>
        /// Поиск технического состояния
        /// </summary>
        public static TechStateResource SearchResource = new TechStateResource(ToUrl("/search"));

        #endregion


        #region Методы управления

        /// <summary>
        /// Создать или обновить техническое состояние
        /// </summary>
        public static TechStateResource AddAndEditResource = new TechStateResource(ToUrl("/"));

        /// <summary>
        /// Удалить техническое состояние
        /// </summary>
        public static TechStateResource DeleteResource = new TechStateResource(ToUrl("/delete"));

        /// <summary>
        /// Опубликовать техническое состояние
        /// </summary>
        public static TechStateResource PublishResource = new TechStateResource(ToUrl("/publish"));

        /// <summary>
        /// Отменить публикацию техсостояния
        /// </summary>
        public static TechStateResource AnnulResource = new TechStateResource(ToUrl("/annul"));
        #endregion

        /// <summary>
        /// Prefixes a path part with "/techstates"; for example "/publish" becomes
        /// "/techstates/publish", and "/" becomes "/techstates/".
        /// </summary>
        private static string ToUrl(string part)
        {
            return "/techstates" + part;
        }
    }
}
