/*
 * Wraps HTTP calls for housing records: HoaMembers termination, porches, apartments, rooms, houses
 * and public house searches. Each method builds a URL through httpHelper.GetFullUri (one uses a
 * fixed address), sends a GET, POST or PUT whose body comes from ToJsonData or a small dictionary,
 * and deserializes the reply with Newtonsoft.Json into a model type. Paged searches share one
 * pattern: a public overload starts at page 1, calls a per-page overload, appends each page and
 * stops at the first page shorter than itemsPerPage. Many readers pass the raw reply to OnLog
 * before parsing, and the house searches route deserialization errors to NewtonsoftErrorHandler.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.HoaMembers;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Apartment;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Porches;
using GisGkhHttp.Model.Houses.Rooms;
using GisGkhHttp.Model.HousesFixed;
using GisGkhHttp.Model.Voting.Search;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using LogLevel = FenveVik.Logging.LogLevel;
namespace GisGkhHttp
{
    public partial class GisService
    {
        #region Members -  hoa

        /// <summary>
        /// Метод заполняет дату окончания действия членства в ТСЖ, даты проведения собраний и дату вступления в ТСж, и тем самым закрывает членство в ТСЖ(ТСН).
        /// </summary>
        /// <param name="hoaMembers"></param>
        public string HoaMembersTerminate(Model.HoaMembers.HoaMemberTerminate hoaMembers)
        {
            // The terminate URL takes no format arguments; everything about the membership travels
            // in the POST body built from hoaMembers.
            var url = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.TerminateResource);

            var resource = "/hoa-members/";
            var result =httpHelper.DoPost(url,resource , hoaMembers.ToJsonData());

            // Only MemberGuid is handed back; any other fields of the HoaMemberSaveResult reply
            // are dropped here.
            return JsonConvert.DeserializeObject<HoaMemberSaveResult>(result).MemberGuid;
        }

        #endregion

        #region Houses - Порчи

        /// <summary>
        /// Добавление нового подъезда к дому из порчи. При добавлении порчи в нее нужно добавить один подъезд.
        /// </summary>
        /// <param name="porchNew"></param>
        /// <returns></returns>
        public PorchResult PorchAdd(PorchImport porchNew)
        {
            var resource = "/house/card";

           
            string url;
            // PorchAdd and PorchEdit use the same PorchSaveResource URL, so the HTTP verb alone
            // tells creating (POST here) from editing (PUT in PorchEdit).
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.PorchSaveResource);
           
            var result =httpHelper.DoPost(url, resource, porchNew.ToJsonData());
            return JsonConvert.DeserializeObject<PorchResult>(result);
        }

        /// <summary>
        /// Редактирование порчи. Для редактирования порчи необходимо отредактировать все элементы порчи, тем самым для изменения скажем допустим только габарита, нужно эдактировать весь объект.
        /// </summary>
        /// <param name="porchNew"></param>
        public string PorchEdit(PorchImport porchNew)
        {
            var resource = "/house/card";
            string url;

            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.PorchSaveResource);
            
            // The raw response text is returned without deserializing, unlike PorchAdd, so callers
            // must parse it themselves.
            var result =httpHelper.DoPut(url, resource, porchNew.ToJsonData());
            return result;
        }

        /// <summary>
        /// Получение порчей дома.
        /// </summary>
        /// <param name="houseInfo"></param>
        public HousePorchInfo GetPorches(HouseInfo houseInfo)
        {
            // Delegates using houseInfo.Guid; a null houseInfo throws before any request is made.
            return GetPorches(houseInfo.Guid);
        }

        /// <summary>
        /// Получение порчей дома.
        /// </summary>
        /// <param name="houseGuid"></param>
        public HousePorchInfo GetPorches(string houseGuid)
        {
            // The house GUID is passed to GetFullUri as a format argument, so it travels in the
            // URL rather than in a body.
            var url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.HousePorchesResource, houseGuid);

            var resource = "/house/card";

            var result = httpHelper.DoGet(url, resource).ToString();

            // The whole raw body is logged under the "httptest" category at Info level before
            // deserializing, so large replies end up in the log in full.
            OnLog(result, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<HousePorchInfo>(result);
        }

        /// <summary>
        /// Получение данных порчи дома.
        /// </summary>
        /// <param name="porchInfo"></param>
        public PorchDataResult GetPorchData(PorchSummary porchInfo)
        {
            // Delegates using the summary's Guid; a null porchInfo throws before any request.
            return GetPorchData(porchInfo.Guid);
        }

        /// <summary>
        /// Получение данных порчи дома.
        /// </summary>
        /// <param name="porchGuid"></param>
        public PorchDataResult GetPorchData(string porchGuid)
        {
            var resource = "/house/card";

            string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.PorchInfoResource);
           
            var data = new DictionaryJsonData();
            // Unlike GetPorches, the GUID goes in the POST body as a single entry keyed
            // "porchGuid" in a DictionaryJsonData.
            data.Data.Add("porchGuid", porchGuid);

            var result = httpHelper.DoPost(url, resource, data);

            return JsonConvert.DeserializeObject<PorchDataResult>(result);
        }

        #endregion

        /// <summary>
        /// Collects all apartments of a house in two paged passes over the same endpoint: first
        /// with the request built with false, then with true. Items of both passes are concatenated
        /// in that order into one result.
        /// </summary>
        public ApartmentSearchResult GetApartmentList(string houseGuid, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            int page = 1;

            List<ApartmentInfo> list = new List<ApartmentInfo>();
            ApartmentInfo[] apartments;

            var requestData = new ApartmentSearchRequest(houseGuid, false);
            do
            {
                // Paging example with itemsPerPage 100: pages of 100, 100 and 37 items give three
                // requests and 237 items; if the total is exactly 200, a third request returning 0
                // items ends the loop.
                apartments = GetApartmentList(requestData, page, itemsPerPage).Items;
                list.AddRange(apartments);
                page += 1;
            }
            while (apartments.Count() == itemsPerPage);

            requestData = new ApartmentSearchRequest(houseGuid, true);
            // The page counter must restart at 1 for the second pass; otherwise it would continue
            // from the page where the first pass stopped and skip early results.
            page = 1;
            do
            {
                apartments = GetApartmentList(requestData, page, itemsPerPage).Items;
                list.AddRange(apartments);
                page += 1;
            }
            while (apartments.Count() == itemsPerPage);

            return new ApartmentSearchResult()
            {
                Items = list.ToArray()
            };
        }

        /// <summary>
        /// Запрашивает помещения у дома
        /// </summary>
        /// <param name="searchRequest"></param>
        /// <returns></returns>
        private ApartmentSearchResult GetApartmentList(ApartmentSearchRequest searchRequest, int page, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {

            var resource = "/house/card";

           
           string url;
            // Page number and page size become URL arguments of HouseApartmentsResource, while the
            // search criteria go in the POST body.
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.HouseApartmentsResource, page, itemsPerPage);
            var result = httpHelper.DoPost(url, resource, searchRequest.ToJsonData());

            OnLog(result, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<ApartmentSearchResult>(result);
        }

        public ApartmentSearchResult GetApartmentList(HouseInfo houseInfo)
        {
            // This overload fixes the page size at 100 instead of GET_LIMIT, so the stop test in
            // both passes compares page lengths with 100.
            return GetApartmentList(houseInfo.Guid, 100);
        }

        /// <summary>
        /// Добавление помещения.
        /// </summary>
        /// <param name="apartmentAdd"></param>
        public ApartmentResult ApartmentAdd(ApartmentNew apartmentAdd)
        {
            var resource = "/apartment";
            var url = "";
            // The endpoint is picked by which premise part is set; when both ResidentialPremise
            // and NonResidentialPremise are filled, the residential URL wins because it is tested
            // first.
            if (apartmentAdd.ResidentialPremise != null)
                url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.ResidentalApartmentResource);
            else if (apartmentAdd.NonResidentialPremise != null)
                url =httpHelper.GetFullUri(Resource.ServiceResources.HouseService.NonResidentalApartmentResource);
            else
            {
                // Thrown before any request when neither premise part is set, so nothing reaches
                // the server.
                throw new Exception("Должно быть заполнено одно из полей - NonResidentialPremise или  ResidentialPremise");
            }
            
            var result =httpHelper.DoPost(url, resource, apartmentAdd.ToJsonData());

            return JsonConvert.DeserializeObject<ApartmentResult>(result);
        }

        /// <summary>
        /// Редактирование помещения.
        /// </summary>
        /// <param name="apartmetnEdit"></param>
        public ApartmentResult ApartmentEdit(ApartmentNew apartmetnEdit)
        {
            var resource = "/apartment";
            string url;

            // Same URL selection as ApartmentAdd, including residential taking precedence, but the
            // request is then sent with PUT.
            if (apartmetnEdit.ResidentialPremise != null)
                url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.ResidentalApartmentResource);
            else if (apartmetnEdit.NonResidentialPremise != null)
                url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.NonResidentalApartmentResource);
            else
            {
                throw new Exception("Должно быть заполнено одно из полей - NonResidentialPremise или  ResidentialPremise");
            }
           
           
            var result =httpHelper.DoPut(url, resource, apartmetnEdit.ToJsonData());
            return JsonConvert.DeserializeObject<ApartmentResult>(result);
        }

        /// <summary>
        /// Получение помещения по guid
        /// </summary>
        public ApartmentData GetApartment(string guid)
        {
            var resource = "/apartment";
           
            var url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.ApartmentResource);

            // The guid is appended after a slash as the last path segment of ApartmentResource
            // rather than passed to GetFullUri.
            url = $"{url}/{guid}";
            
            var result = httpHelper.DoGet(url, resource);
            string c = result.ToString();
            OnLog(c, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<ApartmentData>(c);
        }

        /// <summary>
        /// Метод удаляет существующую квартиру. Квартиру можно удалить, только если отсутствуют общие жилые помещения или общие нежилые помещения, входящие в данный дом и прямо ссылающиеся на квартиру.
        /// </summary>
        /// <param name="guid">GUID квартиру, которую необходимо удалить</param>
        /// <returns></returns>
        public ErrorResult RemovalApartment(string guid)
        {
            string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.ApartmentRemoveResource);

            var resource = "/apartment";

            // The body carries one key, "guid", holding the apartment identifier.
            var item = new Dictionary<string, object> { { "guid", guid } };

            try
            {
                var r = httpHelper.DoPut(url, resource, item.ToJsonData());

                string c = r.ToString();
                // An empty reply body yields null; any non-empty body is read as an ErrorResult.
                if (string.IsNullOrEmpty(c))
                {
                    return null;
                }
                else
                {
                    ErrorResult result = JsonConvert.DeserializeObject<ErrorResult>(c);
                    return result;
                }
            }
            catch (Exception ex)
            {
                ex.Message.Contains("(400) Bad Request");
                // Any exception from the request or from parsing is caught and the caller gets a
                // newly created ErrorResult instead of an exception.
                return new ErrorResult();
            }
        }


        /// <summary>
        /// Fetches one page of rooms: page and size go into the RoomsSearchResource URL, the
        /// criteria into the POST body, and the raw reply is logged before parsing.
        /// </summary>
        private RoomList GetRoomList(RoomSearchRequest roomSearchRequest, int page, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.RoomsSearchResource, page, itemsPerPage);
            var c = httpHelper.DoPost(url, "/house/card", roomSearchRequest.ToJsonData());
            string d = c.ToString();
            OnLog(d, "httptest", LogLevel.Info, true);

            return JsonConvert.DeserializeObject<RoomList>(d);
        }

        /// <summary>
        /// Reuses the same roomSearchRequest for every page; only the page number changes between
        /// calls, and the stop rule matches the apartment loop.
        /// </summary>
        public RoomList GetRoomList(RoomSearchRequest roomSearchRequest, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            int page = 1;

            List<RoomInfo> list = new List<RoomInfo>();
            RoomInfo[] rooms;

            do
            {
                rooms = GetRoomList(roomSearchRequest, page, itemsPerPage).Items;
                list.AddRange(rooms);
                page += 1;
            }
            while (rooms.Count() == itemsPerPage);

            return new RoomList()
            {
                Items = list.ToArray()
            };
        }

        /// <summary>
        /// Получение данных о комнате.
        /// </summary>
        /// <param name="roomGuid"></param>
        /// <returns></returns>
        public RoomData GetRoom(string roomGuid)
        {
            string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.RoomsInfoResource);
            var resource = "/room";

            // The room GUID is sent in a POST body under the key "roomGuid", not in the URL.
            var roomData = new Dictionary<string, object> { { "roomGuid", roomGuid}  };
            var result =httpHelper.DoPost(url, resource, roomData.ToJsonData());

            string c = result.ToString();
            OnLog(c, "httptest", LogLevel.Info, true);
            RoomResult roomResult = JsonConvert.DeserializeObject<RoomResult>(c);
            // Only the nested Room is returned; the surrounding RoomResult wrapper is discarded.
            return roomResult.Room;
        }

        /// <summary>
        /// Редактирование комнаты.
        /// </summary>
        /// <param name="roomEdit"></param>
        public void RoomEdit(RoomNew roomEdit)
        {
            string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.RoomsSaveResource);
            var resource = "/room";
            // The room is wrapped in a RoomNewRequest under Room; the PUT reply is not read, so
            // the method reports nothing about the outcome.
            var r =new RoomNewRequest{
                Room=roomEdit
            };
            httpHelper.DoPut(url, resource, r.ToJsonData());
        }

        /// <summary>
        /// Добавление комнаты.
        /// </summary>
        /// <param name="roomAdd"></param>
        public void RoomAdd(RoomNew roomAdd)
        {
            string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.RoomsSaveResource);
            var resource = "/room";
            var r=new RoomNewRequest
            {
                Room=roomAdd
            };

            // Same URL and wrapper as RoomEdit, but sent with POST to create instead of PUT to
            // edit; the reply is ignored here too.
            httpHelper.DoPost(url, resource, r.ToJsonData());
        }

        /// <summary>
        /// Метод удаляет существующую комнату. 
        /// Комнату можно удалить, только если отсутствуют общие жилые помещения или общие нежилые помещения, входящие в данный дом и прямо ссылающиеся на квартиру.
        /// </summary>
        /// <param name="guid">GUID комнаты, которую необходимо удалить</param>
        /// <returns></returns>
        public ErrorResult RemovalRoom(string guid)
        {
            string url; 
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.RoomRemoveResource);

            var resource = "/room";
            var item = new Dictionary<string, object>() { { "guid", guid } };

            try
            {
                // Mirrors RemovalApartment: PUT with a single "guid" key to RoomRemoveResource.
                var r = httpHelper.DoPut(url, resource, item.ToJsonData());
                string c = r.ToString();
                if (string.IsNullOrEmpty(c))
                {
                    // null here means the reply body was empty; a non-empty body becomes an
                    // ErrorResult.
                    return null;
                }
                else
                {
                    ErrorResult result = JsonConvert.DeserializeObject<ErrorResult>(c);

                    return result;
                }
            }
            catch (Exception ex)
            {
                ex.Message.Contains("(400) Bad Request");
                // Any exception is turned into a new ErrorResult, so the caller never sees the
                // exception itself.
                return new ErrorResult();
            }
        }

        /// <summary>
        /// Eagerly pages through a custom house search. Example: itemsPerPage 50 and 120 matching
        /// houses give pages of 50, 50 and 20, three requests and 120 items.
        /// </summary>
        public HouseInfo[] GetHouseListCustom(HouseCustomSearchRequest request, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            List<HouseInfo> result = new List<HouseInfo>();
            int page = 1;
            HouseInfo[] items = new HouseInfo[0];
            do
            {
                items = GetHouseListCustom(request, page, itemsPerPage);
                result.AddRange(items);
                page += 1;
            }
            while (items.Count() == itemsPerPage);
            return result.ToArray();

        }
        /// <summary>
        /// Returns one page; page and size go in the HousesSearchResource URL, the caller's request
        /// object in the POST body.
        /// </summary>
        public HouseInfo[] GetHouseListCustom(HouseCustomSearchRequest request, int page, int itemsPerPage)
        {

            string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.HousesSearchResource, page, itemsPerPage);
            var result = httpHelper.DoPost(url, "/house/list", request.ToJsonData());
            // Errors while reading the JSON go to NewtonsoftErrorHandler instead of the default
            // behaviour.
            var res = JsonConvert.DeserializeObject<HousesSearchResult>(result, new JsonSerializerSettings
            {
                Error = NewtonsoftErrorHandler
            });
            return res.Items;
        }

        /// <summary>
        ///  Ленивый метод, возвращает результат в виде IEnumerable
        /// </summary>
        /// <param name="fiasList"></param>
        /// <param name="itemsPerPage"></param>
        public IEnumerable<HouseInfo> GetHouseListLazy(List<string> fiasList = null, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            // Runs lazily through yield return: a page is requested only when enumeration reaches
            // it, so stopping early skips the remaining requests.
            int page = 1;

            HouseInfo[] items;
            do
            {
                items = GetHouseList(page, itemsPerPage, fiasList);
                // The progress line is written only when _writer is set; it reports how many items
                // this page returned.
                _writer?.WriteLine($"Получено {items.Length}  ОЖФ");
                if (items.Length == 0)
                {
                    // An empty page ends the sequence at once, before the page counter advances.
                    break;
                }
                // The page counter advances before the items are yielded, so the next iteration
                // asks for the following page.
                page++;
                foreach (var item in items)
                    yield return item;
            }
            while (items.Count() == itemsPerPage);
        }

        /// <summary>
        /// Eager counterpart of GetHouseListLazy: collects every page into one array and returns
        /// only after the last page arrives.
        /// </summary>
        public HouseInfo[] GetHouseList(List<string> fiasList = null, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            List<HouseInfo> result = new List<HouseInfo>();
            int page = 1;
            HouseInfo[] items = new HouseInfo[0];
            do
            {
                items = GetHouseList(page, itemsPerPage, fiasList);
                result.AddRange(items);
                page += 1;
            }
            while (items.Count() == itemsPerPage);
            return result.ToArray();

        }

        public HouseInfo[] GetHouseList(int page, int itemsPerPage, List<string> fiasList = null)
        {
            // Fixed filter: Active and CalcCount are true, CalcCountLimit is 1000, RegionCode is
            // empty, and a null fiasList becomes an empty list so the body always carries a list.
            var request = new HouseSearch
            {
                Active = true,
                CalcCount = true,
                CalcCountLimit = 1000,
                RegionCode = string.Empty,
                FiasHouseCodeList = fiasList ?? new List<string>()
            };

            string url;
            
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.HousesSearchResource, page, itemsPerPage);
            var result = httpHelper.DoPost(url, "/house/list", request.ToJsonData());
            var c=result;
            OnLog(c, "httptest", LogLevel.Info, true);
            var res = JsonConvert.DeserializeObject<HousesSearchResult>(c, new JsonSerializerSettings
            {
                Error = NewtonsoftErrorHandler
            });
            return res.Items;
        }

        /// <summary>
        /// Запрос информации о домах по их FIAS коду. Сервис используется для получения GUID запрашиваемых домов (необходим для проведения голосования по решениям собственников).
        /// </summary>
        /// <param name="fiasList"></param>
        public HouseInfo[] GetHousePublicList(List<string> fiasList = null)
        {
            // RegionCode comes from the first entry returned by GetFiasRegion; unlike
            // GetHouseList, Active and CalcCountLimit are not set.
            var request = new HouseSearch
            {
                CalcCount = true,
                RegionCode = GetFiasRegion().FirstOrDefault().AoGuid,
                FiasHouseCodeList = fiasList ?? new List<string>()
            };

            string url;
            // The address is written inline rather than built by GetFullUri, and its query asks
            // for the first page with ten elements per page; only this one request is made.
            url = "https://my.dom.gosuslugi.ru/homemanagement/api/rest/services/houses/public/searchByAddress?pageIndex=1&elementsPerPage=10";
            var result = httpHelper.DoPost(url, "/house/list", request.ToJsonData());
            string c = result.ToString();
            OnLog(c, "httptest", LogLevel.Info, true);
            var res = JsonConvert.DeserializeObject<HousesSearchResult>(c, new JsonSerializerSettings
            {
                Error = NewtonsoftErrorHandler
            });
            return res.Items;
        }

        /// <summary>
        /// Создание дома. Создание дома для УК.
        /// </summary>
        /// <param name="houseNew"></param>
        public HouseAddResult HouseAdd(HouseNew houseNew)
        {
            // House creation posts to the "/house/request" resource, while HouseEdit uses
            // "/house/card" with the same HouseSaveResource URL.
            var resource = "/house/request";

            var url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.HouseSaveResource);
            
            var jsonData = houseNew.ToJsonData();
            string response = httpHelper.DoPost(url, resource, jsonData);
            return JsonConvert.DeserializeObject<HouseAddResult>(response);
        }

        /// <summary>
        /// Редактирование дома.
        /// </summary>
        /// <param name="editHouse"></param>
        public HouseEditResult HouseEdit(HouseNew editHouse)
        {
            var resource = "/house/card";

           string url;
            url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.HouseSaveResource);
           
            var result_ = httpHelper.DoPut(url, resource, editHouse.ToJsonData());
            // The PUT reply is parsed into HouseEditResult; unlike HouseAdd, the verb is PUT on
            // the same URL.
            return JsonConvert.DeserializeObject<HouseEditResult>(result_);
        }

        /// <summary>
        /// Запрос компактной информации о доме
        /// </summary>
        /// <param name="houseInfo"></param>
        /// <returns></returns>
        public HouseData GetHouse(HouseInfo houseInfo)
        {
            // Passes both houseInfo.Guid and houseInfo.HouseType.Code; a null HouseType throws
            // before the request.
            return GetHouse(houseInfo.Guid, houseInfo.HouseType.Code);
        }

        /// <summary>
        /// Запрос компактной информации о доме
        /// </summary>
        /// <param name="houseGuid"></param>
        /// <param name="houseTypeCode"></param>
        /// <returns></returns>
        public HouseData GetHouse(string houseGuid, string houseTypeCode)
        {
            try
            {
                // The type code is given to GetFullUri before the GUID, in the order HouseResource
                // expects its arguments.
                var url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.HouseResource, houseTypeCode, houseGuid); 

                var resource = "/house/card";

                var result = httpHelper.DoGet(url, resource);

                OnLog(result, "httptest", LogLevel.Info, true);
                // When LogErrorIfEmpty reports true for the reply, the method returns null without
                // parsing.
                if (result.LogErrorIfEmpty())
                    return null;

                // The reply is parsed as an array of HouseData, and only its first element is
                // kept.
                var obj = JsonConvert.DeserializeObject<HouseData[]>(result, new JsonSerializerSettings { Error = NewtonsoftErrorHandler });

                // Returns null when the parsed array is null or empty.
                return obj?.ToList().FirstOrDefault();
            }
            catch
            {
                // Every exception ends here as null, so a null result can come from an empty
                // reply, an empty array or any failure.
                return null;
            }
        }
        /// <summary>
        /// Fetches one page of public houses: page and size go into the
        /// PublicHouseRefsSearchByAddressResource URL, the request object into the POST body.
        /// </summary>
        public PublicHouseSearchResult GetPublicHouses(PublicHouseSearchRequest request, int page, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            var url = httpHelper.GetFullUri(Resource.ServiceResources.HouseService.PublicHouseRefsSearchByAddressResource, page, itemsPerPage);

            var resource = "/voting/card/create/";
            var result = httpHelper.DoPost(url, resource, request.ToJsonData());

            
            // Deserialization errors go to NewtonsoftErrorHandler. A null result is possible; the
            // paging loop treats it as an empty page.
            return JsonConvert.DeserializeObject<PublicHouseSearchResult>(result, new JsonSerializerSettings { Error = NewtonsoftErrorHandler }); ;
        }
        public PublicHouseSearchResult GetPublicHouses(PublicHouseSearchRequest request, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            // Items from every page are gathered here in page order before being wrapped.
            List<PublicHouseElement> result = new List<PublicHouseElement>();
            int page = 1;
            PublicHouseElement[] items;
            do
            {
                // Stops only when a page holds fewer than itemsPerPage entries. A null page result
                // or a missing house list is treated as an empty page, which ends the loop.
                items = GetPublicHouses(request, page, itemsPerPage)?.HouseList ?? new PublicHouseElement[0];
                result.AddRange(items);
                page += 1;
            }
            while (items.Count() == itemsPerPage);
            // Only HouseList is filled in the returned result; any other fields of the page
            // replies are not carried over.
            return new PublicHouseSearchResult()
            {
                HouseList = result.ToArray()
            };
        }

    }

}
