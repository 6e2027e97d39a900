/*
 * ToUrl returns its argument unchanged, so each path is appended directly to the rate-consumption
 * root, e.g. guidResource becomes "/rate-consumption/api/rest/services/pconsumptions/:guid".
 * categoryobjectsResource uses "/consumptions" rather than "/pconsumptions".
 */
namespace GisGkhHttp.Resource
{
    static class RateConsumptionService
    {
        static string ToUrl(string part)
        {
            return part;
        }
        /// <summary>
        /// Поиск информации о нормативах потребления коммунальных услуг по критериям
        /// </summary>
        public static RateConsumptionResource searchResource = new RateConsumptionResource(ToUrl("/pconsumptions/search"));
        public static RateConsumptionResource searchActiveResource = new RateConsumptionResource(ToUrl("/pconsumptions/search-active"));
        public static RateConsumptionResource guidResource = new RateConsumptionResource(ToUrl("/pconsumptions/:guid"));
        public static RateConsumptionResource categoryobjectsResource = new RateConsumptionResource(ToUrl("/consumptions/categoryobjects"));
    }
}
