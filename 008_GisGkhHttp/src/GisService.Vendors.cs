/*
 * Looks up public house records by an address's region code and FIAS house code.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Public;
using GisGkhHttp.Resource.ServiceResources;
using GisGkhHttp.Helpers.Data;
using Newtonsoft.Json;
using FenveVik.Logging;
using HtmlAgilityPack;
using GisGkhHttp.Model.Houses.Lift;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.AgreementRent;

namespace GisGkhHttp
{
    public partial class GisService
    {

        public PublicSearchResult GetPublicHousesByAddressResource(AgreementRentAddress address)
        {
            // Only page 1 with 10 items is requested; further matches are not fetched.
            var url = httpHelper.GetFullUri(HouseService.PublicHousesSearchByAddressResource, 1, 10);

            var otherUrl = "/house/request";

            // address.RegionRef and address.HouseRef must be set. The single house code becomes a
            // one-element list, and only active houses are requested.
            var request = new PublicSearchRequest()
            {
                Active = true,
                RegionCode = address.RegionRef.Code,
                FiasHouseCodeList = new string[] { address.HouseRef.Code }
            };

            var result = httpHelper.DoPost(url, otherUrl, request.ToJsonData());

            return JsonConvert.DeserializeObject<PublicSearchResult>(result);

        }

    }
}
