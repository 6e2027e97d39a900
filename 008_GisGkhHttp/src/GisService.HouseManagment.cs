/*
 * Two house-service calls: one reads a house's management base by guid with a GET, the other sends
 * an annulment request with a PUT.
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
using GisGkhHttp.Model.HouseManagment;

namespace GisGkhHttp
{
    public partial class GisService
    {
        public HouseManagmentBase GetHouseManagmentBaseByCode(string guid)
        {
            var url = httpHelper.GetFullUri(HouseService.HouseManagementBaseByCodeResource);
            url += "/" + guid;
            var otherUrl = "/house/request";
            var result = httpHelper.DoGet(url, otherUrl);
            // Deserialization problems are routed to NewtonsoftErrorHandler rather than handled
            // here.
            HouseManagmentBase lastHouseExec = JsonConvert.DeserializeObject<HouseManagmentBase>(result.ToString(), new JsonSerializerSettings
            {
                Error = NewtonsoftErrorHandler
            });

            return lastHouseExec;
        }

        public void CanceRaoObject(CanceRaoObject canceRaoObject)
        {
            var url = httpHelper.GetFullUri(HouseService.CancelRaoObjectResource);
            var otherUrl = "/apartment";
            // The reply is turned into text and kept only in a local; nothing reaches the caller.
            var Data = httpHelper.DoPut(url, otherUrl, canceRaoObject.ToJsonData()).ToString();


        }
    }
}
