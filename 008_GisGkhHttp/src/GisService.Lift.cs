/*
 * Reads a house's lifts page by page, reads one lift in full and saves lift data. The all-pages
 * overload keeps requesting pages until one comes back shorter than the page size. The single-page
 * overload turns any parse failure into an empty page, which also ends that loop.
 */
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Lift;
using GisGkhHttp.Model.Houses.Lift.Save;
using GisGkhHttp.Resource.ServiceResources;
using Newtonsoft.Json;

namespace GisGkhHttp
{
    public partial class GisService
    {
        public LiftInfo[] GetLiftList(HouseInfo houseInfo)
        {
            // Two overloads accept a string and an int. C# picks the one that needs no default
            // argument, so 100 becomes the page size of the all-pages overload, not a page number.
            return GetLiftList(houseInfo.Guid, 100);
        }

        public LiftInfo[] GetLiftList(HouseData houseData)
        {
            return GetLiftList(houseData.Guid, 100);
        }

        public LiftInfo[] GetLiftList(string houseGuid, int page, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            var url = httpHelper.GetFullUri(HouseService.LiftsSearchResource, page, itemsPerPage);

            var data = new DictionaryJsonData();
            data.Data.Add("approvedOnly", false);
            data.Data.Add("houseRef", houseGuid);

            var result = httpHelper.DoPost(url, "/hcs-description", data);
            OnLog(result, "httptest");

            try
            {
                return JsonConvert.DeserializeObject<LiftSearchResult>(result).LiftList;
            }
            catch
            {
                return new LiftInfo[0];
            }
        }

        /// <summary>
        /// Example with itemsPerPage 100: pages of 100, 100 and 37 items take three requests and
        /// give 237 lifts. When the last page is exactly full, one more request returns 0 items and
        /// stops the loop.
        /// </summary>
        public LiftInfo[] GetLiftList(string houseGuid, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            var lifts = new List<LiftInfo>();
            int page = 1;
            LiftInfo[] items;
            do
            {
                items = GetLiftList(houseGuid, page, itemsPerPage);
                lifts.AddRange(items);
                page++;
            }
            while (items.Count() == itemsPerPage);

            return lifts.ToArray();
        }

        public LiftData GetLift(LiftInfo liftInfo)
        {
            return GetLift(liftInfo.Guid);
        }

        public LiftData GetLift(string liftGuid)
        {
            var otherUrl = "/lift";
            var url = httpHelper.GetFullUri(HouseService.LiftInfoResource, liftGuid);

            var result = httpHelper.DoGet(url, otherUrl);

            return JsonConvert.DeserializeObject<LiftData>(result.ToString());
        }

        public void SaveLiftList(LiftSave request)
        {
            var url = httpHelper.GetFullUri(HouseService.LiftSaveResource);
            var otherUrl = "/lift";

            httpHelper.DoPost(url, otherUrl, request.ToJsonData());
        }
    }
}
