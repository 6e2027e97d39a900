/*
 * Pairs a HouseServiceCost with a Used flag; nothing in the class reads or sets either property.
 */
using ReformaGkhApi.ReformaGkhService;

namespace ReformaGkhApi
{
    class ApiCostWrapper
    {
        public HouseServiceCost Cost { get; set; }
        public bool Used { get; set; }
    }
}
