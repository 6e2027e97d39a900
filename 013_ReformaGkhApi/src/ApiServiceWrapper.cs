/*
 * Pairs a HouseService with a Used flag; nothing in the class reads or sets either property.
 */
using ReformaGkhApi.ReformaGkhService;

namespace ReformaGkhApi
{
    class ApiServiceWrapper
    {
        public HouseService Service { get; set; }
        public bool Used { get; set; }
    }
}
