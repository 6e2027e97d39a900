/*
 * Lists the managed objects of an agreement version and the objects linked to an organization.
 * Each comes as a single-page call plus an all-pages loop that stops at the first short page. Both
 * page calls post a JSON body and parse the reply straight into a ManagedObject array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Managment.ContractObjectService;
using GisGkhHttp.Resource;
using Newtonsoft.Json;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;


namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Получить обслуживаемые дома по уникальному номеру версии договора
        /// </summary>
        /// <param name="agreementVersionGuid"></param>
        /// <returns></returns>
        public ManagedObject[] GetManageObjectList(string agreementVersionGuid, int page, int itempsPerPage = 100)
        {
            var url = httpHelper.GetFullUri(ManagedObjectsService.searchResource, page, itempsPerPage);
            var otherUrl = "/eServices";

            var request = new ManageObjectListRequest();

            request.AgreementVersionGuid = agreementVersionGuid;
            // The status filter is fixed to these five values; callers cannot change it.
            request.ManagedObjectStatusList = new string[] { "APPLICATION", "DECLINED", "DRAFT", "APPROVED", "ARCHIVED" };

            var result = httpHelper.DoPost(url, otherUrl, request.ToJsonData());
            OnLog(result, "httptest");
            var list = JsonConvert.DeserializeObject<ManagedObject[]>(result);

            return list;
        }

        /// <summary>
        /// GetManageObjectList(guid, 50) binds here with itemsPerPage 50, because C# prefers the
        /// candidate needing no default argument. The page overload's own default of 100 applies
        /// only when a page is given. Pages of 50, 50 and 12 take three requests and give 112
        /// objects.
        /// </summary>
        public ManagedObject[] GetManageObjectList(string agreementVersionGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            var result = new List<ManagedObject>();
            ManagedObject[] items;
            do
            {
                items = GetManageObjectList(agreementVersionGuid, page, itemsPerPage);
                result.AddRange(items);
                page++;
            }
            while (items.Count() == itemsPerPage);
            return result.ToArray();
        }


        public ManagedObject[] GetByAddressAndOrganizationList(string orgRootGuid, int page, int itempsPerPage = 100)
        {
            var url = httpHelper.GetFullUri(ManagedObjectsService.searchByAddressAndOrganizationResource, page, itempsPerPage);
            var otherUrl = "/hoa-members/";

            // withManagedByOrg is always true; only the organization root guid varies.
            var request = new Dictionary<string, object>()
                {
                    { "orgRootGuid", orgRootGuid },
                    { "withManagedByOrg", true }
                };

            var result = httpHelper.DoPost(url, otherUrl, request.ToJsonData());
            return JsonConvert.DeserializeObject<ManagedObject[]>(result);
        }
    /// <summary>
    /// Same paging rule: requests go on while each page holds exactly itemsPerPage items. A total
    /// that is a multiple of the page size therefore costs one extra, empty request.
    /// </summary>
    public ManagedObject[] GetByAddressAndOrganizationList(string orgRootGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            var result = new List<ManagedObject>();
            ManagedObject[] items;
            do
            {
                items = GetByAddressAndOrganizationList(orgRootGuid, page, itemsPerPage);
                result.AddRange(items);
                page++;
            }
            while (items.Count() == itemsPerPage);
            return result.ToArray();
        }

    }
}
