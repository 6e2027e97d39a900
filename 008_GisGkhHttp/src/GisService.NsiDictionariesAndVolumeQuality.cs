/*
 * Wraps reference-dictionary (NSI) lookups and the volume-and-quality records with their reporting
 * periods and houses as HTTP calls made through httpHelper. Every method follows the same pattern.
 * It builds a resource URI with httpHelper.GetFullUri, passes a path string as the second
 * argument, and sends a JSON body for POST and PUT. Read methods deserialize the response text
 * with Json.NET, while add, remove, approve and terminate calls ignore whatever comes back.
 * Hierarchical dictionaries are flattened by walking root nodes and recursively fetching children
 * through one shared DictionaryNodeRequest. Paged lists are collected by requesting pages from 1
 * until a page comes back with fewer than itemsPerPage items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHtml.Model.MeteringDevices.MeteringDeviceArchive;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses;
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.MeteringDevices;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.AdditionalClasses;
using GisGkhHttp.Resource;
using FenveVik.Controls.Elements;
using FenveVik.Logging;
using Newtonsoft.Json;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// nsiDeviceTariffTypes - Получение списка тарифностей
        /// </summary>
        public TariffTypes[] GetNsiDeviceTariffTypes()
        {
            // The device dictionaries all pass "/devices" as the path argument. The raw response
            // is logged under the "httptest" tag before deserialization, so malformed text is
            // still recorded even if JsonConvert then throws.
            string uri = httpHelper.GetFullUri(NsiDeviceService.DeviceTariffTypeResource);
            string data = "/devices";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<TariffTypes[]>(result);
        }

        /// <summary>
        /// nsiDeviceMunicipalResource - Получение списка коммунальных ресурсов
        /// </summary>
        public Model.Nsi.Result.MunicipalResource[] GetNsiDeviceMunicipalResources()
        {
            // Follows the same request, log and deserialize sequence as the tariff-type lookup.
            // Only the resource constant and the result type differ.
            string uri = httpHelper.GetFullUri(NsiDeviceService.MunicipalResource);
            string data = "/devices";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<Model.Nsi.Result.MunicipalResource[]>(result);
        }

        /// <summary>
        /// getMunicipalResourceAndMeteringDeviceOkeiUnitLinks - получение ед. измерения приборов учета
        /// </summary>
        public GisGkhHttp.Model.Nsi.Result.MunicipalResourceAndMeteringDeviceOkeiUnitLink[] GetMunicipalResourceAndMeteringDeviceOkeiUnitLinks()
        {
            // Takes its resource from NsiService rather than NsiDeviceService, but still passes
            // the "/devices" path argument.
            string uri = httpHelper.GetFullUri(NsiService.MunicipalResourceAndMeteringDeviceOkeiUnitLink);
            string data = "/devices";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<MunicipalResourceAndMeteringDeviceOkeiUnitLink[]>(result);
        }

        /// <summary>
        /// nsiDeviceCalibirationIntervals - Получение списка межповерочных интервалов
        /// </summary>
        public CalibirationInterval[] GetNsiDeviceCalibirationIntervals()
        {
            // Another "/devices" lookup. The response is an array of CalibirationInterval, with
            // that type's own spelling.
            string uri = httpHelper.GetFullUri(NsiDeviceService.DeviceCalibrationIntervalResource);
            string data = "/devices";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<CalibirationInterval[]>(result);
        }

        /// <summary>
        /// nsiDeviceMunicipalServices - Получение списка коммунальных услуг
        /// </summary>
        public Model.Nsi.Result.MunicipalService[] GetNsiDeviceMunicipalServices()
        {
            // Uses the same shape as the other device dictionaries. MunicipalService is qualified
            // with Model.Nsi.Result to pick the result type from that namespace.
            string uri = httpHelper.GetFullUri(NsiDeviceService.MunicipalServices);
            string data = "/devices";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<Model.Nsi.Result.MunicipalService[]>(result);
        }

        /// <summary>
        /// nsiDeviceTypes - Получение списка типов приборов учета
        /// </summary>
        public DeviceType[] GetNsiDeviceTypes()
        {
            // Another "/devices" dictionary lookup that is logged before it is deserialized.
            string uri = httpHelper.GetFullUri(NsiDeviceService.DeviceTypesResource);
            string data = "/devices";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<DeviceType[]>(result);
        }

        /// <summary>
        /// nsiDeviceArchReasons - Получение причин для архивации приборов
        /// </summary>
        public DeviceArchivingReasonRef[] GetNsiDeviceArchiveReasons()
        {
            // Unlike the other device lookups, this one passes "/device/list" as the path argument
            // and does not log the response before deserializing it.
            var uri = httpHelper.GetFullUri(NsiDeviceService.DeviceArchivingReasonResource);
            var data = "/device/list";
            var result = httpHelper.DoGet(uri, data);
            return JsonConvert.DeserializeObject<DeviceArchivingReasonRef[]>(result);
        }

        /// <summary>
        /// nsiHouseMngTypes - Получение типов управления
        /// </summary>
        public HouseManagementType[] GetNsiHouseManagmentTypes()
        {
            // Passes "/eServices" as the path argument and skips logging. The DoGet result is
            // assigned to a string directly, without ToString().
            string uri = httpHelper.GetFullUri(NsiHouseService.ManagementTypeResource);
            string data = "/eServices";
            string result = httpHelper.DoGet(uri, data);
            return JsonConvert.DeserializeObject<HouseManagementType[]>(result);
        }

        /// <summary>
        /// nsiHouseCondition - Получение состояний дома
        /// </summary>
        public ConditionsResult[] GetNsiHouseConditions()
        {
            // Passes "/house/request", which is the same path argument the time-zone lookup uses.
            string uri = httpHelper.GetFullUri(NsiHouseService.HouseConditionResource);
            string data = "/house/request";
            string result = httpHelper.DoGet(uri, data).ToString();
            return JsonConvert.DeserializeObject<ConditionsResult[]>(result);
        }

        /// <summary>
        /// nsiHouseAccObj - Получение типов объектов аварий
        /// </summary>
        public NsiAccidentObject[] GetNsiHouseAccidentObjects()
        {
            // Passes "/workplanning" as the path argument and logs the response before
            // deserializing it.
            string uri = httpHelper.GetFullUri(NsiHouseService.AccidentObjectsResource);
            string data = "/workplanning";
            string result = httpHelper.DoGet(uri, data);
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<NsiAccidentObject[]>(result);
        }

        /// <summary>
        /// Получить список типов домов
        /// </summary>
        public Model.HouseType[] GetNsiHouseType(string agreementGuid)
        {
            // The resource URI is fixed. Only the path argument depends on the agreement.
            string uri = httpHelper.GetFullUri(NsiHouseService.HousesTypeResource);
            // agreementGuid is concatenated into the path without escaping. A null guid becomes an
            // empty segment, because string concatenation treats null as "", which gives
            // "/agreements/provider/edit//info".
            string data = "/agreements/provider/edit/" + agreementGuid + "/info";
            string result = httpHelper.DoGet(uri, data);
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<Model.HouseType[]>(result);
        }

        /// <summary>
        /// nsiTypicalViewsItem - Получение справочника типовых видов
        /// </summary>
        public TypicalView[] GetNsiTypicalViews()
        {
            // The full list of typical views. The two methods below reuse the same
            // "/tech-state/inspections" path argument but select by code.
            string uri = httpHelper.GetFullUri(NsiHouseService.TypicalViewsResource);
            string data = "/tech-state/inspections";
            string result = httpHelper.DoGet(uri, data);
            return JsonConvert.DeserializeObject<TypicalView[]>(result);
        }

        /// <summary>
        /// nsiTypicalViewsItem - Получение справочника типовых видов по коду
        /// </summary>
        public TypicalView GetNsiTypicalViewCode(string code)
        {
            // The code is handed to GetFullUri along with the resource, so the URI selects the
            // single entry. The response is deserialized as one TypicalView object, not an array.
            string uri = httpHelper.GetFullUri(NsiHouseService.TypicalViewsCodeResource, code);
            string data = "/tech-state/inspections";
            string result = httpHelper.DoGet(uri, data);
            return JsonConvert.DeserializeObject<TypicalView>(result);
        }

        /// <summary>
        /// nsiTypicalViewsItem - Получение справочника типовых видов по коду
        /// </summary>
        public TypicalViewItems[] GetNsiTypicalViewsItems(string code)
        {
            // Same code-based URI building as the single lookup, but against the items resource.
            // Returns an array of TypicalViewItems.
            string uri = httpHelper.GetFullUri(NsiHouseService.TypicalViewsItemsResource, code);
            string data = "/tech-state/inspections";
            string result = httpHelper.DoGet(uri, data);
            return JsonConvert.DeserializeObject<TypicalViewItems[]>(result);
        }

        /// <summary>
        /// nsiIndividualsRegistryDocType - Получение доступных типов документов, удостоверяющих личность
        /// </summary>
        public DocumentTypeResult[] GetNsiIndividualsRegistryDocumentTypes()
        {
            // Passes "/account/create/management" as the path argument and logs the response
            // before deserializing it.
            string uri = httpHelper.GetFullUri(NsiIndividualsRegistryService.IdentificationDocumentsResource);
            string data = "/account/create/management";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<DocumentTypeResult[]>(result);
        }

        /// <summary>
        /// nsiPpaResource - Получение списка часовых поясов
        /// </summary>
        public TimeZoneResult[] GetNsiPpaTimeZones(string regionGuid)
        {
            // regionGuid is passed to GetFullUri, so the URI carries the region. The path argument
            // is the same "/house/request" used for house conditions.
            string uri = httpHelper.GetFullUri(NsiPpaService.TimezonesResource, regionGuid);
            string data = "/house/request";
            string result = httpHelper.DoGet(uri, data).ToString();
            return JsonConvert.DeserializeObject<TimeZoneResult[]>(result);
        }


        /// <summary>
        /// Fetches the current rows of one flat dictionary by object name. The filter goes in a
        /// query string appended to the resource URI, and the path argument is an empty string.
        /// </summary>
        public NsiDictionaryTable GetNsiDictionaryTable(string nsiObjectName)
        {
            // The extra true argument is passed through to GetFullUri as it stands. The query
            // string is added afterwards by plain concatenation.
            string uri = httpHelper.GetFullUri(NsiService.DictionariesTableDataResource, true);
            // nsiObjectName is inserted without URL encoding, so characters such as '&' or spaces
            // reach the URI unchanged. For a name "X" the tail of the URI is
            // "?actual=true&nsiObjectName=X".
            uri = $"{uri}?actual=true&nsiObjectName={nsiObjectName}";
            string data = "";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            var res = JsonConvert.DeserializeObject<NsiDictionaryTable>(result);
            return res;
        }

        /// <summary>
        /// nsiLifeCycle - Получение справочника стадий жизненного цикла МКД
        /// </summary>
        public LifeCycleStageResult[] GetLifeCycleStage()
        {
            // Passes "/house/card" as the path argument and logs the response before deserializing
            // it.
            string uri = httpHelper.GetFullUri(NsiService.LifeCycleStageResource);
            string data = "/house/card";
            string result = httpHelper.DoGet(uri, data).ToString();
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<LifeCycleStageResult[]>(result);
        }

        /// <summary>
        /// SGU - Получение данных справочника
        /// </summary>
        public NsiDictionaryTable GetNsiDictionaryTableTest(string nsiObjectName, string actual = "true")
        {
            // Unlike GetNsiDictionaryTable, both actual and nsiObjectName go to GetFullUri as
            // arguments instead of being appended by hand. actual is a string that defaults to
            // "true". Nothing is logged.
            string uri = httpHelper.GetFullUri(NsiService.DictionariesTableDataResourceTest, actual, nsiObjectName);
            string data = "";
            string result = httpHelper.DoGet(uri, data).ToString();
            return JsonConvert.DeserializeObject<NsiDictionaryTable>(result);
        }

        /// <summary>
        /// sguNsiNodesRootRes - Получение корней иерархических справочников
        /// </summary>
        public NsiDefaultType[] GetNsiNodesRoots(DictionaryNodeRequest request, string serviceType)
        {
            // POSTs the serialized node request. serviceType is interpolated into
            // "/org-nsi/{serviceType}" as the path argument, and the response is logged before
            // deserialization.
            string uri = httpHelper.GetFullUri(NsiService.HierarchicalDictionariesNodesRootResource);
            string data = $"/org-nsi/{serviceType}";
            string result = httpHelper.DoPost(uri, data, request.ToJsonData());
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<NsiDefaultType[]>(result);
        }

        /// <summary>
        /// sguNsiNodesChildrenRes - Получение дочерних элементов иерархического справочника
        /// </summary>
        public NsiDefaultType[] GetNsiNodesChildren(DictionaryNodeRequest request, string stateType)
        {
            // Which node's children come back depends on request.ParentGuid, which the caller must
            // set beforehand. stateType fills the same "/org-nsi/…" slot that serviceType fills
            // for roots.
            string uri = httpHelper.GetFullUri(NsiService.HierarchicalDictionariesNodesChildrenResource);
            string data = $"/org-nsi/{stateType}";
            string result = httpHelper.DoPost(uri, data, request.ToJsonData());
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<NsiDefaultType[]>(result);
        }

        /// <summary>
        /// Flattens a hierarchical dictionary into its leaf nodes only, in depth-first order. Any
        /// node with children is replaced by the leaves beneath it. For roots A (no children) and
        /// B, where B has leaf B1 and node B2 with leaf B2a, the result is [A, B1, B2a]. The
        /// caller's nodeRequest is changed: its ParentGuid is left holding the last parent that was
        /// queried.
        /// </summary>
        public NsiDefaultType[] GetNsiRootsAndChilds(DictionaryNodeRequest nodeRequest, string serviceType)
        {
            List<NsiDefaultType> list = new List<NsiDefaultType>();

            // Root nodes are fetched once with a single POST. The loop then makes one children
            // request for each root that reports HasChildren.
            foreach (var item in GetNsiNodesRoots(nodeRequest, serviceType).ToList())
            {
                if (item.HasChildren)
                {
                    // The parent is passed only through the shared request object, so ParentGuid
                    // has to be set before each children call.
                    nodeRequest.ParentGuid = item.Guid;
                    var childs = GetNsiNodesChildren(nodeRequest, serviceType);
                    list.AddRange(GetNsiChilds(childs, nodeRequest, serviceType));
                }
                else
                {
                    list.Add(item);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Recursive step of the flattening. Leaves are kept as they are, and each node with
        /// children costs one more POST followed by a recursion into the returned array. Recursion
        /// depth follows the depth of the tree.
        /// </summary>
        public NsiDefaultType[] GetNsiChilds(NsiDefaultType[] childs, DictionaryNodeRequest nodeRequest, string serviceType)
        {
            List<NsiDefaultType> list = new List<NsiDefaultType>();
            foreach (var item in childs)
            {
                if (item.HasChildren)
                {
                    // Deeper calls overwrite ParentGuid on the same object. This still works
                    // because every sibling sets its own guid right before its own request, so no
                    // call relies on a value left by an earlier one.
                    nodeRequest.ParentGuid = item.Guid;
                    var childsChild = GetNsiNodesChildren(nodeRequest, serviceType);
                    list.AddRange(GetNsiChilds(childsChild, nodeRequest, serviceType));
                }
                else
                {
                    list.Add(item);
                }
            }

            return list.ToArray();
        }

        #region ИОДЕВ

        #region Объем и качество ЖКУ
        /// <summary>
        /// Список данных сведений об объеме и качестве коммунальной услуги
        /// </summary>
        public PublicServiceVolumeAndQualityInformationInfo[] GetPublicServiceVolumeAndQualityInformationList(List<string> fiasHouseList, InformationPeriod period = null)
        {
            // Entry point for a set of houses. It makes one fully paged query per FIAS house and
            // concatenates the results in list order. A house listed twice is fetched twice, and
            // duplicate records are not removed.
            var result = new List<PublicServiceVolumeAndQualityInformationInfo>();
            // A null or empty list falls through to a single query with no house filter. It is not
            // treated as "no houses".
            if (fiasHouseList != null && fiasHouseList?.Count > 0)
            {
                foreach (var house in fiasHouseList)
                {
                    // With (period, house) the paged overload is chosen. The other overloads don't
                    // fit: one needs a List<string> first and the other needs an explicit page.
                    result.AddRange(GetPublicServiceVolumeAndQualityInformationList(period, house));
                }
            }
            else
            {
                // period is typed as InformationPeriod, so this also resolves to the paged
                // overload, with fias left null.
                result.AddRange(GetPublicServiceVolumeAndQualityInformationList(period));
            }
            return result.ToArray();
        }
        /// <summary>
        /// Список данных сведений об объеме и качестве коммунальной услуги
        /// </summary>
        public PublicServiceVolumeAndQualityInformationInfo[] GetPublicServiceVolumeAndQualityInformationList(InformationPeriod period = null, string fias = null, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Collects all pages of one query. The loop stops at the first page that is shorter
            // than itemsPerPage. With 100 per page and 250 records it makes three calls (100, 100,
            // 50). With exactly 200 records it also makes three calls, the last one returning an
            // empty page.
            var result = new List<PublicServiceVolumeAndQualityInformationInfo>();
            var currentPage = 1;
            try
            {
                var list = new PublicServiceVolumeAndQualityInformationInfo[0];
                // A do-while loop, so at least one page is always requested. A response that
                // deserializes to null makes AddRange throw ArgumentNullException.
                do
                {
                    list = GetPublicServiceVolumeAndQualityInformationList(period, fias, currentPage, itemsPerPage);
                    result.AddRange(list);
                    currentPage++;
                } while (list.Count() == itemsPerPage);
            }
            catch (Exception e)
            {
                // A missing permission is recognized only by the "(403) Forbidden" text in the
                // exception message. It is replaced by an exception with a user-facing message,
                // and the original is not attached as the inner exception. Pages already collected
                // are dropped.
                if (e.Message.Contains("(403) Forbidden"))
                {
                    throw new Exception("Ошибка получения данных. Нет прав доступа к сервису \"Объем и качество коммунальных ресурсов и услуг\".");
                }

                // Every other failure is rethrown with a bare throw, which keeps the original
                // stack trace.
                throw;
            }

            return result.ToArray();
        }
        /// <summary>
        /// Список данных сведений об объеме и качестве коммунальной услуги
        /// </summary>
        public PublicServiceVolumeAndQualityInformationInfo[] GetPublicServiceVolumeAndQualityInformationList(InformationPeriod period, string fias, int page , int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Page number and page size go to GetFullUri, so paging is carried by the URI. The
            // search body built next holds only the period and the FIAS filter.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.searchVolumeQualityInfoResource, page, itemsPerPage);

            PublicServiceVolumeAndQualityInformationSearch volumeAndQualityInformation = new PublicServiceVolumeAndQualityInformationSearch(period,fias);

            string data = "/volumequality";
            // POSTs the search with "/volumequality" as the path argument. The raw response is
            // logged before it is deserialized.
            string result = httpHelper.DoPost(uri, data, volumeAndQualityInformation.ToJsonData());
            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<PublicServiceVolumeAndQualityInformationInfo[]>(result);
        }
        /// <summary>
        /// Добавление сведений об объеме и качестве коммунальной услуги
        /// </summary>
        public void AddPublicServiceVolumeAndQualityInformation(PublicServiceVolumeAndQualityInformationAdd publicServiceVolumeAndQualityInformation)
        {

            // Adds a record. The caller's object serializes itself through ToJsonData, and the
            // DoPost result is discarded.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.addVolumeQualityInfoResource);

            string data = "/volumequality";

            httpHelper.DoPost(uri, data, publicServiceVolumeAndQualityInformation.ToJsonData());

        }
        /// <summary>
        /// Удаление сведений об объеме и качестве коммунальной услуги
        /// </summary>
        public void RemovePublicServiceVolumeAndQualityInformation(string publicServiceVolumeAndQualityInformationGuid)
        {

            // Deletion is a PUT, not a DELETE. The record guid travels only in the URI built by
            // GetFullUri, and the body is an empty serialized dictionary.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.deleteVolumeQualityInfoResource, publicServiceVolumeAndQualityInformationGuid);

            Dictionary<string, object> deletingData = new Dictionary<string, object>();

            string data = "/volumequality";

            httpHelper.DoPut(uri, data, deletingData.ToJsonData());

        }
        /// <summary>
        /// Прекращение действия сведений об объеме и качестве коммунальной услуги
        /// </summary>
        public void TerminatePublicServiceVolumeAndQualityInformation(string publicServiceVolumeAndQualityInformationGuid, string terminationReason, long lastUpdate)
        {

            // Termination puts the record guid in the body instead of the URI, together with the
            // reason and the caller's lastUpdate value, which is passed through unchanged.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.terminateVolumeQualityInfoResource);

            Dictionary<string, object> terminationData = new Dictionary<string, object>()
            {
                { "entityGuid", publicServiceVolumeAndQualityInformationGuid},
                {"reason", terminationReason },
                {"lastUpdate", lastUpdate }
            };

            string data = "/volumequality";

            httpHelper.DoPut(uri, data, terminationData.ToJsonData());

        }

        #endregion

        #region Отчетные периоды

        /// <summary>
        ///Список данных отчетных периодов по определенному сведению об объеме и качестве коммунальной услуги
        /// </summary>
        /// <param name="publicServiceVolumeAndQualityInformationGuid" 
        ///       description="GUID записи раздела 1"></param>
        public RegistrationPeriodInfo[] GetRegistrationPeriods(string publicServiceVolumeAndQualityInformationGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Same stop-on-short-page paging as the volume-and-quality list, but without the 403
            // translation, so every exception reaches the caller unchanged.
            var result = new List<RegistrationPeriodInfo>();
            var currentPage = 1;

            var list = new RegistrationPeriodInfo[0];
            do
            {
                list = GetRegistrationPeriods(publicServiceVolumeAndQualityInformationGuid, currentPage, itemsPerPage);
                result.AddRange(list);
                currentPage++;
            } while (list.Count() == itemsPerPage);

            return result.ToArray();
        }
        /// <summary>
        /// Список данных отчетных периодов по определенному сведению об объеме и качестве коммунальной услуги
        /// </summary>
        /// <param name="publicServiceVolumeAndQualityInformationGuid" 
        ///       description="GUID записи раздела 1"></param>
        public RegistrationPeriodInfo[] GetRegistrationPeriods(string publicServiceVolumeAndQualityInformationGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {

            // Paging appears twice: page and itemsPerPage go into the URI, and again as
            // elementsPerPage and pageIndex in the body.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.searchRegistrationPeriodsResource, page, itemsPerPage);

            Dictionary<string, object> periodsData = new Dictionary<string, object>()
            {
                {"elementsPerPage",itemsPerPage },
                {"pageIndex",page },
                {"volumeQualityInfoGuid",publicServiceVolumeAndQualityInformationGuid }
            };

            // Here the path argument is the record guid itself, or "" when it is null, instead of
            // a fixed "/volumequality…" path.
            string result = httpHelper.DoPost(uri, publicServiceVolumeAndQualityInformationGuid ?? "", periodsData.ToJsonData());

            OnLog(result, "httptest");
            return JsonConvert.DeserializeObject<RegistrationPeriodInfo[]>(result);

        }
        /// <summary>
        /// Добавление отчетного периода по определенному сведению об объеме и качестве коммунальной услуги
        /// </summary>
        /// <param name="publicServiceVolumeAndQualityInformationGuid" 
        ///       description="GUID записи раздела 1"></param>
        /// <param name="registrationPeriodMonth"
        ///       description="Период регистрации"></param>
        public void AddRegistrationPeriod(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodMonth)
        {

            // The month string is sent as given, with no parsing or format check. The DoPost
            // result is ignored.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.addRegistrationPeriodResource);

            Dictionary<string, object> registrationPeriods = new Dictionary<string, object>()
            {
                {"periodMonth",registrationPeriodMonth },
                {"volumeQualityInfoGuid",publicServiceVolumeAndQualityInformationGuid }
            };

            // The path argument embeds the record guid as "/volumequality/edit/{guid}/periods".
            // The same guid is also sent in the body.
            httpHelper.DoPost(uri, $"/volumequality/edit/{publicServiceVolumeAndQualityInformationGuid}/periods", registrationPeriods.ToJsonData());

        }

        /// <summary>
        /// DateTime overload of AddRegistrationPeriod. The date is converted to a string before it
        /// goes into the body.
        /// </summary>
        public void AddRegistrationPeriod(string publicServiceVolumeAndQualityInformationGuid, DateTime registrationPeriodMonth)
        {

            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.addRegistrationPeriodResource);

            // The "dd.MM.yyyy" pattern uses literal dots, not the culture's date separator. The
            // day is included, so the caller decides which day of the month is sent.
            Dictionary<string, object> registrationPeriods = new Dictionary<string, object>()
            {
                {"periodMonth",registrationPeriodMonth.ToString("dd.MM.yyyy") },
                {"volumeQualityInfoGuid",publicServiceVolumeAndQualityInformationGuid }
            };

            httpHelper.DoPost(uri, $"/volumequality/edit/{publicServiceVolumeAndQualityInformationGuid}/periods", registrationPeriods.ToJsonData());

        }
        /// <summary>
        /// Удаление отчетного периода по определенному сведению об объеме и качестве коммунальной услуги
        /// </summary>
        /// <param name="publicServiceVolumeAndQualityInformationGuid"
        ///       description="GUID записи раздела 1"></param>
        /// <param name="registrationPeriodGuid"
        ///       description="GUID записи отчетного периода"></param>
        public void RemoveRegistrationPeriod(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodGuid)
        {

            // Only the period guid goes in the body, as entityGuid. The record guid appears only
            // in the path argument.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.deleteRegistrationPeriodResource);

            Dictionary<string, object> deletingData = new Dictionary<string, object>()
            {
                {"entityGuid",registrationPeriodGuid }
            };

            httpHelper.DoPut(uri, $"/volumequality/edit/{publicServiceVolumeAndQualityInformationGuid}/periods", deletingData.ToJsonData());

        }
        /// <summary>
        /// Утверждение отчетного периода по определенному сведению об объеме и качестве коммунальной услуги
        /// </summary>
        /// <param name="publicServiceVolumeAndQualityInformationGuid"
        ///       description="GUID записи раздела 1"></param>
        /// <param name="registrationPeriodGuid"
        ///       description="GUID записи отчетного периода"></param>
        public void ApproveRegistrationPeriod(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodGuid)
        {

            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.approveRegistrationPeriodResource);

            Dictionary<string, object> approveData = new Dictionary<string, object>()
            {
                {"entityGuid",registrationPeriodGuid }
            };

            // Approval uses the ".../houses" path argument, while removal and termination of
            // periods use ".../periods".
            httpHelper.DoPut(uri, $"/volumequality/edit/{publicServiceVolumeAndQualityInformationGuid}/houses", approveData.ToJsonData());

        }
        /// <summary>
        /// Прекращение действия отчетного периода по определенному сведению об объеме и качестве коммунальной услуги
        /// </summary>
        /// <param name="publicServiceVolumeAndQualityInformationGuid"
        ///        description="GUID записи раздела 1"></param>
        /// <param name="registrationPeriodGuid"
        ///        description="GUID записи отчетного периода"></param>
        /// <param name="terminationReason" 
        ///       description="Источник прекращения действия"></param>
        public void TerminateRegistrationPeriod(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodGuid, string terminationReason)
        {

            // Unlike termination of a whole record, termination of a period sends no lastUpdate
            // value, only the period guid and the reason.
            string uri = httpHelper.GetFullUri(VolumeQualityInfoService.terminateRegistrationPeriodResource);

            Dictionary<string, object> terminationData = new Dictionary<string, object>()
            {
                { "entityGuid", registrationPeriodGuid},
                {"reason", terminationReason }
            };


            httpHelper.DoPut(uri, $"/volumequality/edit/{publicServiceVolumeAndQualityInformationGuid}/periods", terminationData.ToJsonData());

        }
        #endregion

        #region Домовая информация по сведениям об объеме и качестве коммунальной услуги
        /// <summary>
        /// Список данных по домам по сведениям об объеме и качестве коммунальной услуги
        /// </summary>
        /// <param name="publicServiceVolumeAndQualityInformationGuid"
        //      description="GUID записи узла 1.1 сведений об объеме и качестве коммунальной услуги"></param>
        /// <param name="registrationPeriodGuid"
        //      description="GUID записи отчетного периода"></param>
        /// /// <param name="itemsPerPage"
        //      description="Количество элементов на странице"></param>
        public HouseInfo[] GetVolumeQualityHouses(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Collects every house row for one record and period. It uses the same paging as
            // above: pages from 1 until one holds fewer than itemsPerPage rows.
            var result = new List<HouseInfo>();
            var currentPage = 1;

            // Left unassigned on purpose. The do-while body always assigns it before the loop
            // condition reads it.
            HouseInfo[] list;
            do
            {
                // Requests page currentPage with the same guids each time. Only the page number
                // changes between iterations.
                list = GetVolumeQualityHouses(publicServiceVolumeAndQualityInformationGuid, registrationPeriodGuid, currentPage, itemsPerPage);
                result.AddRange(list);
                currentPage++;
            } while (list.Count() == itemsPerPage);

            return result.ToArray();
        }

        #endregion



        #endregion
    }

}
