/*
 * Search body for public houses: FIAS house codes, a region code and an active-only flag.
 */
using GisGkhHttp.Model.AgreementRent;

namespace GisGkhHttp.Model.Houses.Public
{
    public class PublicSearchRequest
    {
        public string[] FiasHouseCodeList { get; set; }

        public string RegionCode { get; set; }

        public bool Active { get; set; }
    }
}
