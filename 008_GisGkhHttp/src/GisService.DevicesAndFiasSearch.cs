/*
 * Wraps HTTP calls made through the shared httpHelper: it reads rate-consumption and
 * capital-repair data, searches, reads, creates, edits and archives metering devices and their
 * readings, and walks address lookups for regions, areas, cities, settlements, streets and houses.
 * Almost every call builds its address with httpHelper.GetFullUri, passes a request-path string as
 * the second argument of DoGet, DoPost or DoPut, and maps the JSON reply with Json.NET's
 * JsonConvert. The paged reads come in pairs: a public method loops over pages from 1, and an
 * overload fetches one page. Each such loop stops at the first page that is shorter than the page
 * size or null. Many calls also write the raw reply text to the log through OnLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.RateConsumption;
using GisGkhHttp.Resource;
using GisGkhHttp.Resource.ServiceResources;
using GisGkhHtml.Model.MeteringDevices;
using GisGkhHtml.Model.MeteringDevices.MeterReadings;
using GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit;
using FenveVik.Logging;
using Newtonsoft.Json;
using GisGkhHttp.Model.Rso.House;
using Device = GisGkhHttp.Model.Device.Device;
using RequestResult = GisGkhHttp.Model.MeteringDevices.RequestResult;
using City = GisSearch.City;
using House = GisSearch.House;
using Street = GisSearch.Street;
using Region = GisSearch.Region;
using Area = GisSearch.Area;
using Settlement = GisSearch.Settlement;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Fetches one rate-consumption record: the guid fills RateConsumptionService.guidResource
        /// and is also built into the request string given to DoGet, and the JSON reply is mapped
        /// straight onto RateConsumptionData.
        /// </summary>
        public RateConsumptionData GetRateConsumption(string guid)
        {
            string uri = httpHelper.GetFullUri(RateConsumptionService.guidResource, guid);
            string requestString = "/public-rate-consumption/" + guid + "/view/";
            string res = httpHelper.DoGet(uri, requestString);
            return JsonConvert.DeserializeObject<RateConsumptionData>(res);
        }

        /// <summary>
        /// Получение списка решений о капитальном ремонте от дома
        /// </summary>
        /// <param name="houseGuid"></param>
        /// <returns></returns>
        public List<object> GetCapitalRepairList(string houseGuid)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var result = new List<object>();
            List<object> subItems;

            // A full page means more may follow. With a page size of 100, replies of 100, 100 and
            // 37 items take three requests and give 237 results. Exactly 200 items take a third
            // request that comes back empty and ends the loop. A null page also ends it.
            do
            {
                subItems = GetCapitalRepairList(houseGuid, page, itemsPerPage);
                if (subItems != null &&
                    subItems.Count() > 0)
                {
                    result.AddRange(subItems);
                }
                page++;
            }
            while (subItems != null && subItems.Count() == itemsPerPage);

            // Never null: when the first page is null or empty, the result is an empty list.
            return result;
        }

        /// <summary>
        /// Получение списка решений о капитальном ремонте от дома с пагинацией
        /// </summary>
        /// <param name="houseGuid"></param>
        /// <param name="page"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        internal List<object> GetCapitalRepairList(string houseGuid, int page, int itemsPerPage)
        {
            // Page number and page size are formatted into the search resource by GetFullUri, so
            // each call of this overload is one request for one page.
            var uri = httpHelper.GetFullUri(RateConsumptionService.searchResource, page, itemsPerPage);
            var requestString = "/capital-repair/decisions";

            // The body is an object whose fiasAddress member holds only houseGuid, so the search
            // is narrowed to that one house before ToJsonData serializes it.
            var requestSearch = new Dictionary<string, object>()
            {
                {"fiasAddress",new Dictionary<string, object>()
                {
                    {"houseGuid", houseGuid}
                }}
            };

            var res = httpHelper.DoPost(
                uri,
                requestString,
                requestSearch.ToJsonData());

            // Items stay untyped: when Json.NET deserializes into a List<object>, each element
            // becomes its generic JSON object rather than a model class.
            return JsonConvert.DeserializeObject<List<object>>(res);
        }

        /// <summary>
        /// Streams devices page by page. As an iterator, it sends no request until the caller
        /// starts enumerating. The next page is fetched only after every item of the previous page
        /// has been yielded. Any exception surfaces during enumeration, not at the call.
        /// </summary>
        public IEnumerable<GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo> GetDeviceListLazy(HouseCustomSearchRequest houseCustomSearchRequest = null, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo[] items = null;
            var count = 0;
            // A null house filter stays null, which the single-page overload turns into an empty
            // JSON object body, a search with no criteria. Otherwise the house filter is wrapped
            // in a DeviceCustomSearchRequest.
            var deviceSearchRequest = houseCustomSearchRequest == null ? null : new DeviceCustomSearchRequest(houseCustomSearchRequest);

            do
            {
                try
                {
                    // A null result (empty reply) or null Items becomes an empty array, so the
                    // while test fails and the stream ends after this pass.
                    items = GetDeviceList(deviceSearchRequest, page, itemsPerPage)?.Items ?? new GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo[0];
                }
                catch (Exception ex)
                {
                    // A denied page is recognised only by this text in the exception message;
                    // every other failure is rethrown with throw, which keeps its stack trace.
                    if (ex.Message.Contains("(403) Forbidden"))
                    {
                        OnLog(string.Format("Ошибка получения данных. Страница: {0}. Нет прав доступа.", page), "", LogLevel.Error, true);
                        // count totals the 403 failures over the whole enumeration and is never
                        // reset. The sixth such failure, not the sixth in a row, ends the stream
                        // quietly.
                        count++;
                        if (count > 5)
                        {
                            break;
                        }
                        page++;
                        // In a do-while, continue jumps to the while test, which still sees the
                        // items of the last page read. Paging goes past the denied page only if
                        // that earlier page was full. A denial on page 1 ends the stream, because
                        // items is still null there.
                        continue;
                    }
                    else
                    {
                        throw;
                    }
                }

                if (items != null)
                {
                    foreach (var item in items)
                    {
                        yield return item;
                    }
                }

                page++;
            }
            while (items?.Length == itemsPerPage);
        }

        /// <summary>
        /// Same paging and 403 handling as GetDeviceListLazy, but every page is gathered into one
        /// MeteringDeviceSearchResult before it returns.
        /// </summary>
        public MeteringDeviceSearchResult GetDeviceList(HouseCustomSearchRequest houseCustomSearchRequest = null, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            var items = new List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo>();
            GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo[] subItems = null;
            var count = 0;
            var deviceSearchRequest = houseCustomSearchRequest == null ? null : new DeviceCustomSearchRequest(houseCustomSearchRequest);
            do
            {
                try
                {
                    subItems = GetDeviceList(deviceSearchRequest, page, itemsPerPage)?.Items ?? new GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo[0];
                    // Reached only when the fetch succeeds, so a denied page adds nothing to
                    // items.
                    items.AddRange(subItems);
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("(403) Forbidden"))
                    {
                        OnLog(string.Format("Ошибка получения данных. Страница: {0}. Нет прав доступа.", page), "", LogLevel.Error, true);
                        count++;
                        // An array of itemsPerPage empty slots only makes the while test pass, so
                        // the loop moves on to the next page. Unlike the lazy version, a denial on
                        // page 1 does not end the search.
                        subItems = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo[itemsPerPage];
                        if (count > 5)
                        {
                            // On the sixth 403 overall, the loop ends and the items gathered so
                            // far are returned instead of an error.
                            break;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }

                page++;
            }
            while (subItems != null &&
                   subItems.Length == itemsPerPage);

            // Only Items is set; the other members of the result keep their default values.
            return new MeteringDeviceSearchResult
            {
                Items = items.ToArray()
            };
        }

        /// <summary>Получение списка приборов учёта</summary>
        public MeteringDeviceSearchResult GetDeviceList(
            DeviceCustomSearchRequest deviceCustomSearchRequest,
            int page,
            int elementsPerPage)
        {
            // With no criteria, an empty JSON object is posted.
            var requestBody = deviceCustomSearchRequest == null
                ? new Dictionary<string, object>().ToJsonData()
                : deviceCustomSearchRequest.ToJsonData();
            // Page index and page size go into the path as semicolon-separated matrix parameters,
            // not into a query string.
            var uri = httpHelper.GetFullUri($"/homemanagement/api/rest/services/devices/search;pageIndex={page};elementsPerPage={elementsPerPage}");
            var requestString =
                "/device/list";
            var result = httpHelper.DoPost(uri, requestString, requestBody);
            // Writes the whole raw reply to the log under the httptest tag at error level on every
            // call.
            OnLog(result, "httptest", LogLevel.Error, true);
            MeteringDeviceSearchResult res = null;
            // An empty or null reply gives null without trying to deserialize. The paging callers
            // turn that into an empty page.
            if (!string.IsNullOrEmpty(result))
            {
                res = JsonConvert.DeserializeObject<MeteringDeviceSearchResult>(result);
            }
            return res;
        }

        /// <summary>
        /// Reads one device by root guid: the guid fills DeviceService.DeviceResource and is part
        /// of the request string, and the reply is logged raw before it is mapped onto Device.
        /// </summary>
        public GisGkhHttp.Model.Device.Device GetDevice(string meteringDeviceRootGuid)
        {
            var uri = httpHelper.GetFullUri(DeviceService.DeviceResource, meteringDeviceRootGuid);
            var requestString = "/device/list/active/" + meteringDeviceRootGuid;
            var res = httpHelper.DoGet(uri, requestString);
            OnLog(res, "httptest", LogLevel.Error, true);
            return JsonConvert.DeserializeObject<Device>(res);
        }

        /// <summary>
        /// Creates a device by POST to DeviceService.IpuResource and returns the Guid field of the
        /// RequestResult reply. EditIpuDevice later sends a PUT to the same resource.
        /// </summary>
        public string AddIpuDevice(DeviceData ipuDevice)
        {
            var uri = httpHelper.GetFullUri(DeviceService.IpuResource);
            var requestString = "/device/create/";
            var res = httpHelper.DoPost(uri, requestString, ipuDevice.ToJsonData());
            return JsonConvert.DeserializeObject<RequestResult>(res).Guid;
        }

        /// <summary>
        /// Sends the whole DeviceData by PUT and reads nothing from the reply.
        /// </summary>
        public void EditIpuDevice(DeviceData ipuDevice)
        {
            var uri = httpHelper.GetFullUri(DeviceService.IpuResource);
            var requestString = "/device/edit/";
            httpHelper.DoPut(uri, requestString, ipuDevice.ToJsonData());
        }

        /// <summary>
        /// Same as AddIpuDevice, but through DeviceService.OdpuResource.
        /// </summary>
        public string AddOdpuDevice(DeviceData odpuDevice)
        {
            var uri = httpHelper.GetFullUri(DeviceService.OdpuResource);
            var requestString = "/device/create/";
            var res = httpHelper.DoPost(uri, requestString, odpuDevice.ToJsonData());
            return JsonConvert.DeserializeObject<RequestResult>(res).Guid;
        }

        /// <summary>
        /// Counterpart of EditIpuDevice for DeviceService.OdpuResource.
        /// </summary>
        public void EditOdpuDevice(DeviceData odpuDevice)
        {
            var uri = httpHelper.GetFullUri(DeviceService.OdpuResource);
            var requestString = "/device/edit/";
            httpHelper.DoPut(uri, requestString, odpuDevice.ToJsonData());
        }

        /// <summary>
        /// Archiving is a PUT of the DeviceArchive body to DeviceService.ArchiveResource; no reply
        /// is read.
        /// </summary>
        public void ArchiveMeteringDevice(DeviceArchive deviceArchive)
        {
            var uri = httpHelper.GetFullUri(DeviceService.ArchiveResource);
            var requestString = "/device/list";
            httpHelper.DoPut(uri, requestString, deviceArchive.ToJsonData());
        }

        /// <summary>
        /// The target address comes from the edit object's own URI property, and the request string
        /// is built from its RootGuid plus a type segment.
        /// </summary>
        [Obsolete("Use EditIpuDevice, EditOpuDevice instead")]
        public void EditMeteringDevice(MeteringDeviceEditBase meteringDeviceEdit)
        {
            var uri = httpHelper.GetFullUri(meteringDeviceEdit.URI);
            var type = string.Empty;
            // The type segment is picked by exact runtime type, so a subclass of these classes
            // matches none of them. Both individual edit classes give 1,
            // MeteringDeviceEditCollective gives 2, MeteringDeviceEditCommonApartment gives 3 and
            // MeteringDeviceRoom gives 4. Any other type leaves the segment empty, so the string
            // ends in a slash.
            if (meteringDeviceEdit.GetType() == typeof(MeteringDeviceEditIndividualApartment) ||
                meteringDeviceEdit.GetType() == typeof(MeteringDeviceEditIndividualResidentional))
            {
                type = "1";
            }
            if (meteringDeviceEdit.GetType() == typeof(MeteringDeviceEditCollective))
            {
                type = "2";
            }
            if (meteringDeviceEdit.GetType() == typeof(MeteringDeviceEditCommonApartment))
            {
                type = "3";
            }
            if (meteringDeviceEdit.GetType() == typeof(MeteringDeviceRoom))
            {
                type = "4";
            }
            var requestString = "/device/edit/" + meteringDeviceEdit.RootGuid + "/" + type;
            httpHelper.DoPut(uri, requestString, meteringDeviceEdit.ToJsonData());
        }

        /// <summary>
        /// Reads the device's history from a path built from the root guid, logs the raw reply, and
        /// maps it onto MeterReadingSearchResult.
        /// </summary>
        public MeterReadingSearchResult GetMeterReadings(string meteringDeviceRootGuid)
        {
            var uri = httpHelper.GetFullUri($"/homemanagement/api/rest/services/devices/{meteringDeviceRootGuid}/history");
            var requestString =
                "/device/list";
            var result = httpHelper.DoGet(uri, requestString);
            OnLog(result, "httptest", LogLevel.Error, true);
            return JsonConvert.DeserializeObject<MeterReadingSearchResult>(result);
        }

        /// <summary>
        /// Like GetMeterReadings, but it goes through DeviceService.DeviceMeteringsHistoryResource,
        /// maps onto DeviceMeteringsHistory and does not log.
        /// </summary>
        public DeviceMeteringsHistory GetDeviceMeteringsHistory(string meteringDeviceRootGuid)
        {
            var uri = httpHelper.GetFullUri(DeviceService.DeviceMeteringsHistoryResource, meteringDeviceRootGuid);
            var requestString = "/device/list";
            var res = httpHelper.DoGet(uri, requestString);
            return JsonConvert.DeserializeObject<DeviceMeteringsHistory>(res);
        }

        /// <summary>
        /// Posts one reading to the apartments measurements path; nothing from the reply reaches
        /// the caller.
        /// </summary>
        public void AddMeterReading(MeterReadingAdd meterReadingAdd)
        {
            var uri = httpHelper.GetFullUri("/homemanagement/api/rest/services/devices/apartments/measurements");
            var requestString = "/device/list";
            var requestBody = meterReadingAdd.ToJsonData();
            var res = httpHelper.DoPost(uri, requestString, requestBody);
        }

        /// <summary>
        /// Posts the current readings to DeviceService.PersonalDevicesMeteringResource; nothing is
        /// returned.
        /// </summary>
        public void AddCurrentDeviceMetering(DeviceCurrentMeterings deviceMeterings)
        {
            var uri = httpHelper.GetFullUri(DeviceService.PersonalDevicesMeteringResource);
            var requestString = "/device/list";
            var requestBody = deviceMeterings.ToJsonData();
            var res = httpHelper.DoPost(uri, requestString, requestBody);
        }

        /// <summary>
        /// Posts a control reading to DeviceService.ControlDeviceMeteringResource.
        /// </summary>
        public void AddControlDeviceMetering(DeviceControlMetering controlMetering)
        {
            var uri = httpHelper.GetFullUri(DeviceService.ControlDeviceMeteringResource);
            var requestString = "/device/list";
            httpHelper.DoPost(uri, requestString, controlMetering.ToJsonData());
        }

        /// <summary>
        /// Posts a control reading to the control measurements path.
        /// </summary>
        public void AddControlMeterReading(MeterReadingAddControl meterReadingAddControl)
        {
            var uri = httpHelper.GetFullUri("/homemanagement/api/rest/services/devices/apartments/measurements/control");
            var requestString = "/device/list";
            var requestBody = meterReadingAddControl.ToJsonData();
            var res = httpHelper.DoPost(uri, requestString, requestBody);
        }

        /// <summary>
        /// Uses POST to the same control measurements path as AddControlMeterReading, so only the
        /// MeterReadingEditControl body tells an edit from an add.
        /// </summary>
        public void EditControlMeterReading(MeterReadingEditControl meterReadingEditControl)
        {
            var uri = httpHelper.GetFullUri("/homemanagement/api/rest/services/devices/apartments/measurements/control");
            var requestString = "/device/list";
            var requestBody = meterReadingEditControl.ToJsonData();
            var res = httpHelper.DoPost(uri, requestString, requestBody);
        }

        /// <summary>
        /// For each entry, sends one GET that looks up houses by street AoGuid, house number and
        /// StrStatus, then maps every house found to that entry's address. The agreement guid is
        /// used only in the request string.
        /// </summary>
        public Dictionary<Model.House2, Model.Address> GetHouses4EditAgreementWork(string agreementGuid, HouseInfo[] houseInfoArray)
        {
            var res = new Dictionary<Model.House2, Model.Address>();
            foreach (var houseInfo in houseInfoArray)
            {
                var url = httpHelper.GetFullUri(FiasResourceByCode.house);
                // Address.Street and Address.House must be set on every entry, or reading them
                // throws NullReferenceException.
                url += "?aoGuid=" + houseInfo.Address.Street.AoGuid;
                url += "&houseNumber=" + houseInfo.Address.House.HouseNumber;
                url += "&strStatus=" + houseInfo.Address.House.StrStatus;
                var requestString = "/agreements/work/edit/" + agreementGuid + "/houses";
                var result = httpHelper.DoGet(url, requestString);
                var houses = JsonConvert.DeserializeObject<Model.House2[]>(result);
                foreach (var house in houses)
                {
                    // Dictionary.Add throws ArgumentException when a house equal to one already
                    // stored comes back, for example from two entries that find the same house, if
                    // House2 compares by value.
                    res.Add(house, houseInfo.Address);
                }
            }
            // An empty houseInfoArray gives an empty dictionary; a null one throws at the foreach.
            return res;
        }

        /// <summary>
        /// Looks up a house by its code through FiasResourceByCode.houseWithPaginationV4. Only the
        /// first item of the reply is returned, or null when Items is empty.
        /// </summary>
        public FiasHouseAddress GetFiasHouseAddress(string houseCode, string agreementGuid)
        {
            var url = httpHelper.GetFullUri(FiasResourceByCode.houseWithPaginationV4, houseCode);
            var requestString = "/agreements/provider/edit/" + agreementGuid + "/plan";
            var result = httpHelper.DoGet(url, requestString);
            return JsonConvert.DeserializeObject<FiasHouseAddressResult>(result).Items.FirstOrDefault();
        }

        /// <summary>
        /// Like GetHouses, GetStreet, GetRegions and GetAreas below, this makes one request with no
        /// paging. Here the argument is sent as regionCode, and the reply array is copied into a
        /// list.
        /// </summary>
        public List<City> GetCities(string aoGuid)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.city);
            cityListUri += "?regionCode=" + aoGuid;
            var cityListRequestString = "/eServices";
            var cities = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();

            var CitiesList = JsonConvert.DeserializeObject<City[]>(cities);
            // If the reply deserializes to null, for example a body of null, ToList throws
            // ArgumentNullException.
            return CitiesList.ToList();
        }

        /// <summary>
        /// Sends the argument as aoGuid; unlike GetHousesV4, it makes a single request with no
        /// paging.
        /// </summary>
        public List<House> GetHouses(string aoGuid)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.house);
            cityListUri += "?aoGuid=" + aoGuid;
            var cityListRequestString = "/eServices";
            var cities = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();

            var CitiesList = JsonConvert.DeserializeObject<House[]>(cities);
            return CitiesList.ToList();
        }

        /// <summary>
        /// Sends the argument as cityCode to the street resource.
        /// </summary>
        public List<Street> GetStreet(string aoGuid)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.street);
            cityListUri += "?cityCode=" + aoGuid;
            var cityListRequestString = "/eServices";
            var cities = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();

            var CitiesList = JsonConvert.DeserializeObject<Street[]>(cities);
            return CitiesList.ToList();
        }

        /// <summary>
        /// Takes no filter: the whole region list comes back in one request.
        /// </summary>
        public List<Region> GetRegions()
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.region);
            var cityListRequestString = "/eServices";
            var cities = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();

            var CitiesList = JsonConvert.DeserializeObject<Region[]>(cities);
            return CitiesList.ToList();
        }

        /// <summary>
        /// Sends the argument as regionCode, as GetCities does, but to the area resource.
        /// </summary>
        public List<Area> GetAreas(string aoGuid)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.area);
            cityListUri += "?regionCode=" + aoGuid;
            var cityListRequestString = "/eServices";
            var cities = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();

            var CitiesList = JsonConvert.DeserializeObject<Area[]>(cities);
            return CitiesList.ToList();
        }

        /// <summary>
        /// Pages through houses with the same loop as GetCapitalRepairList. When uriParam is given,
        /// it replaces the default streetCode filter on every page.
        /// </summary>
        public List<House> GetHousesV4(string aoGuid, string uriParam = null)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var result = new List<House>();
            List<House> subItems;

            do
            {
                subItems = GetHousesV4(aoGuid, page, itemsPerPage, uriParam);
                if (subItems != null &&
                    subItems.Count() > 0)
                {
                    result.AddRange(subItems);
                }
                page++;
            }
            while (subItems != null && subItems.Count() == itemsPerPage);

            return result;
        }

        /// <summary>
        /// Получение Домов
        /// </summary>
        /// <param name="aoGuid"></param>
        /// <param name="page"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        internal List<House> GetHousesV4(string aoGuid, int page, int itemsPerPage, string uriParam)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.numberV4);
            // Without uriParam, the argument is sent as streetCode. With it, uriParam is appended
            // directly to the resource and then followed by &, so it must bring its own leading ?
            // and query, and aoGuid is then ignored.
            if (uriParam == null)
            {
                cityListUri += $"?streetCode={aoGuid}&itemsPerPage={itemsPerPage}&page={page}";
            }
            else
            {
                cityListUri += uriParam + $"&itemsPerPage={itemsPerPage}&page={page}";
            }

            var cityListRequestString = "/eServices";
            var housesAsString = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();
            OnLog(housesAsString, "httptest", LogLevel.Error, true);
            // ToList throws ArgumentNullException if the reply deserializes to null.
            return JsonConvert.DeserializeObject<House[]>(housesAsString).ToList();
        }

        /// <summary>
        /// Pages like GetHousesV4, but through the overload below, and returns an array. Here
        /// uriParam is required and carries the whole filter.
        /// </summary>
        public House[] GetHousesPublicV4(string uriParam)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var result = new List<House>();
            House[] subItems;

            do
            {
                subItems = GetHousesPublicV4(uriParam, page, itemsPerPage);
                if (subItems != null &&
                    subItems.Length > 0)
                {
                    result.AddRange(subItems);
                }
                page++;
            }
            while (subItems != null && subItems.Length == itemsPerPage);

            return result.ToArray();
        }

        internal House[] GetHousesPublicV4(string uriParam, int page, int itemsPerPage)
        {
            // The address is fixed and built without GetFullUri. uriParam again needs its own
            // leading ?, because page size and page number follow with &.
            string uri = "https://my.dom.gosuslugi.ru/nsi/api/rest/services/nsi/fias/v4/numbers";
            uri += uriParam + $"&itemsPerPage={itemsPerPage}&page={page}";
            var requestString = "/eServices";
            var housesAsString = httpHelper.DoGet(uri, requestString).ToString();
            OnLog(housesAsString, "httptest", LogLevel.Error, true);
            // The array is returned as deserialized, so a reply of null reaches the outer loop's
            // null check and ends paging.
            return JsonConvert.DeserializeObject<House[]>(housesAsString);
        }

        /// <summary>
        /// Reads regions from HouseService.FiasRegionsResource in one request, logs the raw reply,
        /// and returns the array as deserialized, which may be null.
        /// </summary>
        public Region[] GetFiasRegion()
        {
            var uri = httpHelper.GetFullUri(HouseService.FiasRegionsResource);
            var requestString = "/eServices";
            var str = httpHelper.DoGet(uri, requestString).ToString();
            OnLog(str, "httptest", LogLevel.Error, true);
            var res = JsonConvert.DeserializeObject<Region[]>(str);
            return res;
        }

        /// <summary>
        /// Reads regions from FiasResourceByCode.regionV4 in one request; unlike the other V4
        /// lookups here, it is not paged.
        /// </summary>
        public List<Region> GetRegionsV4()
        {
            var regionUri = httpHelper.GetFullUri(FiasResourceByCode.regionV4);
            var cityListRequestString = "/eServices";
            var regions = httpHelper.DoGet(regionUri, cityListRequestString).ToString();
            OnLog(regions, "httptest", LogLevel.Error, true);
            var regionsList = JsonConvert.DeserializeObject<Region[]>(regions);
            return regionsList.ToList();
        }

        /// <summary>
        /// Pages cities under a region code with the same loop as GetHousesV4.
        /// </summary>
        public List<City> GetCitiesV4(string aoGuid)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var result = new List<City>();
            List<City> subItems;

            do
            {
                subItems = GetCitiesV4(aoGuid, page, itemsPerPage);
                if (subItems != null &&
                    subItems.Count() > 0)
                {
                    result.AddRange(subItems);
                }
                page++;
            }
            while (subItems != null && subItems.Count() == itemsPerPage);

            return result;
        }

        /// <summary>
        /// Получение Населенных пунктов
        /// </summary>
        /// <param name="aoGuid"></param>
        /// <param name="page"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        internal List<City> GetCitiesV4(string aoGuid, int page, int itemsPerPage)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.cityV4);
            // Sends the argument as regionCode together with page size and page number.
            cityListUri += $"?regionCode={aoGuid}&itemsPerPage={itemsPerPage}&page={page}";
            var cityListRequestString = "/eServices";
            var citiesAsString = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();
            OnLog(citiesAsString, "httptest", LogLevel.Error, true);
            // Deserializes straight to a list, so a reply of null gives a null page and stops the
            // caller's loop.
            return JsonConvert.DeserializeObject<List<City>>(citiesAsString);
        }

        /// <summary>
        /// Pages streets under a city code with the same loop.
        /// </summary>
        public List<Street> GetStreetsV4(string aoGuid)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var result = new List<Street>();
            List<Street> subItems;

            do
            {
                subItems = GetStreetsV4(aoGuid, page, itemsPerPage);
                if (subItems != null &&
                    subItems.Count() > 0)
                {
                    result.AddRange(subItems);
                }
                page++;
            }
            while (subItems != null && subItems.Count() == itemsPerPage);

            return result;
        }

        /// <summary>
        /// Получение Улиц
        /// </summary>
        /// <param name="aoGuid"></param>
        /// <param name="page"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        internal List<Street> GetStreetsV4(string aoGuid, int page, int itemsPerPage)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.streetV4);
            // actual=true is sent with every page, alongside the cityCode filter.
            cityListUri += $"?actual=true&cityCode={aoGuid}&itemsPerPage={itemsPerPage}&page={page}";
            var cityListRequestString = "/eServices";
            var streetAsString = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();
            OnLog(streetAsString, "httptest", LogLevel.Error, true);
            return JsonConvert.DeserializeObject<List<Street>>(streetAsString);
        }

        /// <summary>
        /// Pages areas under a region code with the same loop.
        /// </summary>
        public List<Area> GetAreasV4(string aoGuid)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var result = new List<Area>();
            List<Area> subItems;

            do
            {
                subItems = GetAreasV4(aoGuid, page, itemsPerPage);
                if (subItems != null &&
                    subItems.Count() > 0)
                {
                    result.AddRange(subItems);
                }
                page++;
            }
            while (subItems != null && subItems.Count() == itemsPerPage);

            return result;
        }

        /// <summary>
        /// Получение Районов
        /// </summary>
        /// <param name="aoGuid"></param>
        /// <param name="page"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        internal List<Area> GetAreasV4(string aoGuid, int page, int itemsPerPage)
        {
            var cityListUri = httpHelper.GetFullUri(FiasResourceByCode.areaV4);
            // actual=true and regionCode are sent as the filter on every page.
            cityListUri += $"?actual=true&regionCode={aoGuid}&itemsPerPage={itemsPerPage}&page={page}";
            var cityListRequestString = "/eServices";
            var streetAsString = httpHelper.DoGet(cityListUri, cityListRequestString).ToString();
            OnLog(streetAsString, "httptest", LogLevel.Error, true);
            return JsonConvert.DeserializeObject<List<Area>>(streetAsString);
        }

        /// <summary>
        /// Pages settlements with the same loop. searchString, null by default, is passed unchanged
        /// to the page overload for every page, and the pages are returned as one array.
        /// </summary>
        public Settlement[] GetSettlementsV4(string aoGuid, string searchString = null)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var result = new List<Settlement>();
            Settlement[] subItems;

            do
            {
                subItems = GetSettlementsV4(aoGuid, page, itemsPerPage, searchString);
                if (subItems != null &&
                    subItems.Count() > 0)
                {
                    result.AddRange(subItems);
                }
                page++;
            }
            while (subItems != null && subItems.Count() == itemsPerPage);

            // When the first page is null or empty, this returns an empty array, not null.
            return result.ToArray();
        }
    }
}
