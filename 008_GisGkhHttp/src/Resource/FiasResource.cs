/*
 * Defines a fixed set of FIAS lookup endpoints, each formed by appending a query path to the
 * prefix obtained from HouseService for "/fias". The constructor is private, so the static
 * instances here are the only ones. Most paths request actual records at 100 items per page and
 * keep colon placeholders such as :page and :regionCode, which this class does not fill in.
 */
namespace GisGkhHttp.Resource
{
    class FiasResource : ResourceBase
    {
        /// <summary>
        /// Declared before the static instances so its initializer runs first; static initializers
        /// run in textual order, and moving it below them would pass null into HouseService.
        /// </summary>
        static string servicePath = "/fias";
        private FiasResource(string url) : base(url, (new GisGkhHttp.Resource.ServiceResources.HouseService(servicePath)).Resource) { }

        public static FiasResource Streets = new FiasResource("/streets?actual=true&page=:page&itemsPerPage=100&cityCode=:cityCode&regionCode=:regionCode");
        public static FiasResource PlanningStructureElements = new FiasResource("/planning-structure-elements?actual=true&page=:page&itemsPerPage=100&cityCode=:cityCode&regionCode=:regionCode");
        public static FiasResource Settlements = new FiasResource("/settlements?actual=true&page=:page&itemsPerPage=100&cityCode=:cityCode&regionCode=:regionCode");
        public static FiasResource InnerCityAreas = new FiasResource("/inner-city-areas?actual=true&page=:page&itemsPerPage=100&cityCode=:cityCode&regionCode=:regionCode");
        public static FiasResource Cities = new FiasResource("/cities?actual=true&page=:page&itemsPerPage=100&regionCode=:regionCode");
        public static FiasResource Regions = new FiasResource("/regions");
        public static FiasResource Houses = new FiasResource("/houses?actual=true&itemsPerPage=100&page=:page&cityCode=:cityCode&regionCode=:regionCode");
        public static FiasResource Numbers = new FiasResource("/house/numbers/full?actual=true&itemsPerPage=100&page=:page&streetCode=:streetCode&cityCode=:cityCode&regionCode=:regionCode&searchAggregatedAddresses=false&searchString=");
        /// <summary>
        /// Numbers and Areas end with an empty searchString parameter, and Regions takes no paging
        /// or code parameters at all.
        /// </summary>
        public static FiasResource Areas = new FiasResource("/areas?actual=true&itemsPerPage=100&page=:page&regionCode=:regionCode&searchString=");
    }
}
