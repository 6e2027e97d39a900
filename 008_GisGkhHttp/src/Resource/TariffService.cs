namespace GisGkhHttp.Resource
{
    /// <summary>
    /// The paths are relative to TariffResource's base, and ToUrl adds no prefix.
    /// </summary>
    static class TariffService
    {
        static string ToUrl(string part)
        {
            return part;
        }

        /// <summary>
        /// Поиск информации о тарифах на услуги
        /// </summary>
        public static TariffResource searchResource = new TariffResource(ToUrl("/public-tariffs/resource-payments/search"));

        /// <summary>
        /// Получение информации о тарифе по уникальному идентификатору объекта учета
        /// </summary>
        public static TariffResource guidActualResource = new TariffResource(ToUrl("/public-tariffs/:type/:guid/actual/published"));
    }


}
