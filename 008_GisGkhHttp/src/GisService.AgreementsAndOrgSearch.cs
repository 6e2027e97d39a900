/*
 * Wraps HTTP calls to the GIS service for management agreements, organization registry lookups and
 * person registry records. Each method builds a resource URI with httpHelper.GetFullUri, passes it
 * with an endpoint path string to DoGet, DoPost or DoPut, and usually deserializes the JSON reply
 * with Newtonsoft.Json. Agreement listing pages through results until a short page arrives. The
 * status overload passes its filter through the instance member AgreementStatus, which the page
 * query reads. Dispatch overloads route by AgreementType to management or regulation calls and
 * throw for other types. Organization lookups pick a query by the trimmed identifier's length.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.AgreementDataNew;
using GisGkhHttp.Model.AgreementInfo;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Model.OrgSearch;
using GisGkhHttp.Model.OrgSearchResult;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.Search;
using GisGkhHttp.Resource;
using Newtonsoft.Json;
using FenveVik.Logging;
using GisGkhHttp.Helpers.Data;
using System.Windows.Forms;

namespace GisGkhHttp
{
    public partial class GisService
    {
        #region Договор УО

        #region Запросы

        /// <summary>
        /// Возвращает страницу списка договоров
        /// </summary>
        /// <param name="fias">Код дома ФИАС</param>
        /// <param name="page">Номер страницы</param>
        /// <param name="itemsPerPage">Количество записей на странице</param>
        private Model.AgreementInfo.AgreementInfo[] GetAgreementList(string fias,int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Builds the search body: the FIAS code goes into HouseRef.Code as given, even when it
            // is null, Guid is always null, and the status list starts empty.
            var houseCriteria = new AgreementsDocumentsSearch
            {
                AddressSearchCriteria = new AddressSearchCriteria()
                {
                    HouseRef = new HouseRef()
                    {
                        Code = fias,
                        Guid = null
                    }
                },
                AgreementStatusList = new List<string>()
            };

            // AgreementStatus is non-null only while the status overload runs, so an ordinary
            // listing sends an empty status list.
            if (AgreementStatus != null)
            {
                // The enum value is sent as its name string, the form ToString gives.
                houseCriteria.AgreementStatusList.Add(AgreementStatus.ToString());
            }


            // Page number and page size travel in the URI, not in the JSON body.
            var url = httpHelper.GetFullUri(AccountService.findDocAgreements, page, itemsPerPage);
            var respStr = httpHelper.DoPost(url, "/agreements", houseCriteria.ToJsonData());
            // The raw reply is logged under "httptest" before deserializing, so a reply that fails
            // to parse still appears in the log.
            this.OnLog(respStr, "httptest");
            // The reply must be a JSON array. An empty body yields null, and the paging loop
            // treats null as the last page.
            return JsonConvert.DeserializeObject<Model.AgreementInfo.AgreementInfo[]>(respStr);
        }

        /// <summary>
        /// Поиск договоров УО по домам
        /// </summary>
        /// <param name="fiasHouseList">Список домов ФИАС</param>
        public Model.AgreementInfo.AgreementInfo[] GetAgreementList(List<string> fiasHouseList)
        {

            // Collects agreements from every house into one flat result, in the order of the input
            // list.
            var result = new List<Model.AgreementInfo.AgreementInfo>();

            // A null or empty list does not mean "no houses": it falls back to one query with a
            // null FIAS code.
            if (fiasHouseList != null && fiasHouseList?.Count > 0)
            {
                foreach (var fias in fiasHouseList)
                {
                    // Each house is fully paged by the string overload, so a page failure for one
                    // house only truncates that house's part.
                    result.AddRange(GetAgreementList(fias));
                }
            }
            else
            {
                // The cast is needed because a bare null would be ambiguous between the string and
                // List<string> overloads.
                result.AddRange(GetAgreementList((string)null));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Поиск договоров УО по статусу
        /// </summary>
        /// <param name="status">Статус договора</param>
        public Model.AgreementInfo.AgreementInfo[] GetAgreementList(ManagementAgreementStatus status)
        {
            // The filter reaches the page query only through instance state. It therefore applies
            // to any listing made on this instance until the reset below.
            AgreementStatus = status;
            var result = GetAgreementList((string)null);
            // Resets the filter so later listings by house are not silently restricted by status.
            // The paged call catches page errors itself, so this line is reached after a failed
            // page too.
            AgreementStatus = null;
            return result;
        }

        /// <summary>
        /// Поиск договоров УО
        /// </summary>
        /// <param name="fias">Код дома ФИАС</param>
        public Model.AgreementInfo.AgreementInfo[] GetAgreementList(string fias = null)
        {

            List<Model.AgreementInfo.AgreementInfo> result = new List<Model.AgreementInfo.AgreementInfo>();

            // Pages are numbered from 1.
            int page = 1;
            Model.AgreementInfo.AgreementInfo[] list = null;

            do
            {
                try
                {
                    // AgreementItemPerPage serves both as the requested page size and as the
                    // full-page test in the loop condition, so the two must stay the same value.
                    list = GetAgreementList(fias, page, AgreementItemPerPage);
                }
                catch (Exception w)
                {
                    // A failed page is logged with its number and stack trace, and paging stops.
                    // Pages already read are still returned, so the caller gets a partial list and
                    // no exception.
                    OnLog($"Ошибка при загрузки договоров со страницы \"{page}\"", "", LogLevel.ErrorsOnly);
                    OnLog($"StackTrace: {w.StackTrace}", "", LogLevel.ErrorsOnly);
                    break;
                }

                // A null or empty page adds nothing, and its length also ends the loop.
                if (list != null && list.Length > 0)
                    result.AddRange(list);

                // Another page is requested only when this one came back exactly full. For
                // example, with a page size of 50 and 120 agreements, the pages hold 50, 50 and
                // 20, and the loop stops after page 3. With exactly 100 agreements, page 3 comes
                // back empty and ends it.
                page++;
            } while (list?.Length == AgreementItemPerPage);

            return result.ToArray();

        }

        /// <summary>
        /// Создание договора УО
        /// </summary>
        /// <param name="agreementCreateData">Данные для создания</param>
        public string AgreementAdd(AgreementNew agreementCreateData)
        {
            // Returns the raw reply text. Unlike edit, nothing is deserialized.
            string endpoint = $"/agreements/contract/add";

            var url = httpHelper.GetFullUri(ManagementAgreementService.agreementActionResource);
            var response = httpHelper.DoPost(url, endpoint, agreementCreateData.ToJsonData());
            return response;
        }

        /// <summary>
        /// Редактирование договора УО
        /// </summary>
        /// <param name="agreementEditData">Данные для редактирования</param>
        public AgreementEditResult AgreementEdit(AgreementNew agreementEditData)
        {
            // The agreement's Guid is embedded in the endpoint path, so it must be set on the edit
            // data before the call.
            string endpoint = $"/agreements/contract/edit/{agreementEditData.Guid}/info";

            var url = httpHelper.GetFullUri(ManagementAgreementService.agreementActionResource);
            return JsonConvert.DeserializeObject<AgreementEditResult>(httpHelper.DoPut(url, endpoint, agreementEditData.ToJsonData()));
        }

        /// <summary>
        /// Удаление договора УО
        /// </summary>
        /// <param name="agreementRemoveData">Данные для удаления</param>
        public void AgreementRemove(AgreementRemoval agreementRemoveData)
        {
            // Sends the removal data with PUT and discards the reply.
            string endpoint = "/agreements";

            var url = httpHelper.GetFullUri(ManagementAgreementService.removeResource);
            httpHelper.DoPut(url, endpoint, agreementRemoveData.ToJsonData());
        }

        /// <summary>
        /// Утверждение договора УО
        /// </summary>
        /// <param name="agreementData">Данные для утверждения</param>
        public ApprovalResult AgreementApprove(AgreementData agreementData)
        {
            // The Guid appears twice: as an argument to the approval URI and inside the endpoint
            // path. The body is an empty JsonData.
            string endpoint = $"/agreements/contract/edit/{agreementData.Guid}/info";

            var url = httpHelper.GetFullUri(ManagementAgreementService.approvalResource, agreementData.Guid);
            return JsonConvert.DeserializeObject<ApprovalResult>(httpHelper.DoPut(url, endpoint, new JsonData(string.Empty)));
        }
        /// <summary>
        /// Sends a two-key body with documentGuid and lastUpdate. The AgreementData overload below
        /// fills these from the agreement's Guid and LastUpdate.
        /// </summary>
        public void AgreementSubmit(string guid, long lastUpdate)
        {
            var url = httpHelper.GetFullUri(ManagementAgreementService.submitResource);
            string endpoint = $"/agreements";

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("documentGuid", guid);
            dict.Add("lastUpdate", lastUpdate);
            httpHelper.DoPut(url, endpoint, dict.ToJsonData());
        }

        /// <summary>
        /// Uses the same approval URI as AgreementApprove but a plain "/agreements" endpoint, and
        /// discards the reply.
        /// </summary>
        public void AgreementApproval(string guid)
        {
            var url = httpHelper.GetFullUri(ManagementAgreementService.approvalResource, guid);
            string endpoint = $"/agreements";

            httpHelper.DoPut(url, endpoint, new JsonData(string.Empty));
        }

        /// <summary>
        /// Получение информации о договоре УО
        /// </summary>
        /// <param name="agreementGuid">Guid договора УО</param>
        public AgreementData GetAgreement(string agreementGuid)
        {
            // The agreement Guid is passed to GetFullUri to build the URI. The endpoint is the
            // generic "/agreements".
            var url = httpHelper.GetFullUri(ManagementAgreementService.agreementGetResource, agreementGuid);
            string endpoint = $"/agreements";

            string respStr = httpHelper.DoGet(url, endpoint).ToString();
            // Logs the raw reply before parsing, as the list query does.
            this.OnLog(respStr, "httptest");
            return JsonConvert.DeserializeObject<AgreementData>(respStr);
        }

        /// <summary>
        /// Прекращение действия договора УО
        /// </summary>
        /// <param name="agreementTerminateData">Данные для прекращения</param>
        public AgreementTerminateResult AgreementTerminate(AgreementTerminate agreementTerminateData)
        {
            // Sends the termination data with PUT and parses the reply as
            // AgreementTerminateResult.
            var url = httpHelper.GetFullUri(ManagementAgreementService.terminationResource);
            string endpoint = $"/agreements";

            return JsonConvert.DeserializeObject<AgreementTerminateResult>(httpHelper.DoPut(url, endpoint, agreementTerminateData.ToJsonData()));
        }

        /// <summary>
        /// Отмена действия договора УО
        /// </summary>
        /// <param name="agreementCancelationData">Данные для отмены</param>
        public AgreementCancellationResult AgreementCancelation(AgreementCancellation agreementCancelationData)
        {
            // Sends the cancellation data with PUT and parses the reply as
            // AgreementCancellationResult.
            var url = httpHelper.GetFullUri(ManagementAgreementService.cancellationResource);
            string endpoint = $"/agreements";

            return JsonConvert.DeserializeObject<AgreementCancellationResult>(httpHelper.DoPut(url, endpoint, agreementCancelationData.ToJsonData()));
        }
        #endregion

        /// <summary>
        /// Получение информации о договоре УО
        /// </summary>
        /// <param name="agreementInfo">AgreementInfo</param>
        public AgreementData GetAgreement(Model.AgreementInfo.AgreementInfo agreementInfo)
        {
            // MANAGEMENT goes to the Guid-based GetAgreement above, and REGULATION to
            // GetAgreementRegulation. Any other type throws a plain Exception with no message.
            if (agreementInfo.AgreementType == AgreementType.MANAGEMENT) return GetAgreement(agreementInfo.Guid);

            else if (agreementInfo.AgreementType == AgreementType.REGULATION) return GetAgreementRegulation(agreementInfo.Guid);

            else throw new Exception();
        }

        /// <summary>
        /// Routes the submit by agreement type, passing only Guid and LastUpdate. Any other type
        /// throws.
        /// </summary>
        public void AgreementSubmit(AgreementData agreementData)
        {
            if (agreementData.AgreementType == AgreementType.MANAGEMENT)
            {
                AgreementSubmit(agreementData.Guid, agreementData.LastUpdate); return;
            }
            else if (agreementData.AgreementType == AgreementType.REGULATION)
            {
                AgreementRegulationSubmit(agreementData.Guid, agreementData.LastUpdate); return;
            }
            else throw new Exception();
        }

        /// <summary>
        /// Only agreementData's type is inspected; the cancellation payload is forwarded unchanged
        /// to the matching call.
        /// </summary>
        public AgreementCancellationResult AgreementCancelation(AgreementData agreementData, AgreementCancellation agreementCancelationData)
        {
            if (agreementData.AgreementType == AgreementType.MANAGEMENT)
            {
                return AgreementCancelation(agreementCancelationData);
            }

            else if (agreementData.AgreementType == AgreementType.REGULATION)
            {
                return AgreementRegulationCancelation(agreementCancelationData);
            }

            else throw new Exception();
        }

        /// <summary>
        /// Same routing as cancellation: the type of agreementData decides which termination call
        /// receives the payload.
        /// </summary>
        public AgreementTerminateResult AgreementTerminate(AgreementData agreementData, AgreementTerminate agreementTerminateData)
        {
            if (agreementData.AgreementType == AgreementType.MANAGEMENT)
            {
                return AgreementTerminate(agreementTerminateData);
            }
            else if (agreementData.AgreementType == AgreementType.REGULATION)
            {
                return AgreementRegulationTerminate(agreementTerminateData);
            }
            throw new Exception(); 
        }

        /// <summary>
        /// Восстановление объекта версионирования
        /// </summary>
        /// <param name="agreementData">AgreementData</param>
        public string RestorationAgreement(AgreementData agreementData)
        {
            // The body carries the agreement's Guid, while the endpoint path uses
            // VersionInfoDTO.Guid. VersionInfoDTO must therefore be populated, or the call throws
            // NullReferenceException before any request.
            var url = httpHelper.GetFullUri(ManagementAgreementService.restoreResource);

            var restorationData = new RestorationData();
            restorationData.DocumentGuid = agreementData.Guid;

            return httpHelper.DoPut(url, $"/agreements/contract/view/{agreementData.VersionInfoDTO.Guid}/info", restorationData.ToJsonData());
        }

        /// <summary>
        /// Массовое утверждение Объекта
        /// </summary>
        /// <param name="agreementGuid">Guid договора УО</param>
        public HouseApproveResult ManageObjectApprove(string agreementGuid)
        {
            // Despite its name, this issues a GET, with the agreement Guid both in the URI and in
            // the endpoint path, and parses a HouseApproveResult.
            var url = httpHelper.GetFullUri(ManagementAgreementService.approveHousesResource, agreementGuid);
            string endpoint = $"/agreements/contract/edit/{agreementGuid}/info";

            return JsonConvert.DeserializeObject<HouseApproveResult>(httpHelper.DoGet(url, endpoint));
        }
        #endregion

        #region Организация из Реестра ГИС

        /// <summary>
        /// Поиск организации в реестре ГИС 
        /// </summary>
        /// <param name="str">Идентификатор: ОГРН(15) или ОГРИНП(13) или ОГРН (13)</param>
        public OrganizationSearchResult OrgaRegSearchOrg(string str)
        {
            // Trims the input before measuring it, so surrounding spaces do not affect the length
            // check. A null argument throws NullReferenceException.
            str = str.Trim();
            switch (str.Length)
            {
                // A 13-character identifier is queried with organization type "L".
                case 13:
                    return OrgaRegSearchByORGN(str);

                // A 15-character identifier is queried with organization type "B". All other
                // lengths are rejected before any request.
                case 15:
                    return OrgaRegSearchByORGNIP(str);

                default:
                    throw new Exception("Не распознан идентификатор организации");
            }
        }

        #region До закрытия ФРЖИ

        /// <summary>
        /// Поиск организации в реестре ГИС по ОГРНИП
        /// </summary>
        /// <param name="orgnip">ОГРНИП</param>
        OrganizationSearchResult OrgaRegSearchByORGNIP(string orgnip)
        {
            // Always requests page 1 with up to 100 items from the search resource.
            var url = httpHelper.GetFullUri(OrganizationRegistrySearchService.OrganizationsSearchResource, 1, 100);
            string endpoint = $"/eServices";

            var res = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByORGN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "B",
                    Ogrn = orgnip
                }.ToJsonData())
                    );

            // Single demands exactly one item. No match or several matches throw
            // InvalidOperationException, and null Items throws ArgumentNullException from ToList.
            return res.Items
                .ToList()
                .Single();
        }

        /// <summary>
        /// Поиск организации в реестре ГИС по ОГРН
        /// </summary>
        /// <param name="orgn">ОГРН</param>
        OrganizationSearchResult OrgaRegSearchByORGN(string orgn)
        {
            // Same query as the type "B" lookup, differing only in organization type "L".
            var url = httpHelper.GetFullUri(OrganizationRegistrySearchService.OrganizationsSearchResource, 1, 100);
            string endpoint = $"/eServices";

            var res = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByORGN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "L",
                    Ogrn = orgn
                }.ToJsonData())
                    );

            return res.Items
                .ToList()
                .Single();
        }

        #endregion

        #endregion

        #region Организация из контроллера
        /// <summary>
        /// Returns the whole search result without filtering. The state argument is used as the
        /// endpoint path.
        /// </summary>
        public OrgSearchResult OrgaRegSearch(OrgSearchParams orgSearchParams, string state = "/eServices")
        {
            var url = httpHelper.GetFullUri(OrganizationRegistrySearchService.OrganizationsSearchResource, 1, 100);

            return JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, state, orgSearchParams.ToJsonData())
                    );
        }

        public OrganizationSearchResult GetOrgDetails(string orgGuid)
        {
            var url = httpHelper.GetFullUri(OrganizationRegistryService.OrganizationResource);
            // The organization Guid is appended to the resource URI as a path segment.
            url = $"{url}/{orgGuid}";
            string endpoint = $"/workplanning";

            return JsonConvert.DeserializeObject<OrganizationSearchResult>(
                httpHelper.DoGet(url, endpoint)
                    );
        }
        #endregion

        #region Работа с организациями в Реестре Гис

        /// <summary>
        /// Looks up an organization by INN, trying organization types "L", then "S", then "F", and
        /// returns the first type that yields exactly one item.
        /// </summary>
        private OrganizationSearchResult SearchOrgByINNL(string inn)
        {
            var url = httpHelper.GetFullUri(OrganizationRegistryService.OrganizationsSearchResource, 1, 100);
            string endpoint = $"/eServices";

            var orgs = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByINN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "L",
                    Inn = inn
                }.ToJsonData())
                    ).Items;

            // Only this first query guards against null Items. SingleOrDefault gives null for no
            // match and throws InvalidOperationException when several items come back.
            var org = orgs?
                .ToList()
                .SingleOrDefault();

            // Second attempt with type "S", reusing the same URI and endpoint.
            if (org is null)
            {
                org = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByINN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "S",
                    Inn = inn
                }.ToJsonData())
                    ).Items
                    .ToList()
                    .SingleOrDefault();
            }
            // Third attempt with type "F". If it also finds nothing, an exception carrying the INN
            // is thrown.
            if(org is null)
            {
                var org3 = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByINN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "F",
                    Inn = inn
                }.ToJsonData())
                    ).Items
                    .ToList()
                    .SingleOrDefault();
                if (org3 == null)
                {
                    throw new Exception("По указанному реквизиту ИНН:" + inn + " не найдено организаций. Или найдено более одной.");
                }
                return org3;
            }
          
            return org;
        }
        /// <summary>
        /// Chooses the query by trimmed length. For example, " 7700000000 " trims to 10 characters
        /// and goes to the three-type INN cascade. 12 characters gives an INN query with type "B",
        /// 13 an OGRN query with type "L", and 15 an OGRN query with type "B". Any other length
        /// throws.
        /// </summary>
        public OrganizationSearchResult SearchOrg(string str)
        {
            str = str.Trim();
            switch (str.Length)
            {
                case 13:
                    return SearchOrgByORGN(str);

                case 12:
                    return SearchOrgByINNB(str);

                case 10:
                    return SearchOrgByINNL(str);

                case 15:
                    return SearchOrgByORGNIP(str);
                default:
                    throw new Exception("Не распознан идентификатор организации");
            }
        }

        /// <summary>
        /// A single INN query with type "B" and no fallback. Zero matches throw the message below,
        /// and several throw InvalidOperationException from SingleOrDefault.
        /// </summary>
        OrganizationSearchResult SearchOrgByINNB(string inn)
        {
            var url = httpHelper.GetFullUri(OrganizationRegistryService.OrganizationsSearchResource, 1, 100);
            string endpoint = $"/eServices";

            var org = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByINN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "B",
                    Inn = inn
                }.ToJsonData())
                    ).Items
                .ToList()
                .SingleOrDefault();

            if (org==null)
            {
                throw new Exception("По указанному реквизиту ИНН:" + inn + " не найдено лиц. Или найдено более одного.");
            }

            return org;
        }

        /// <summary>
        /// Поиск организации в реестре ГИС по ОГРНИП
        /// </summary>
        /// <param name="orgnip">ОГРНИП</param>
        OrganizationSearchResult SearchOrgByORGNIP(string orgnip)
        {
            // Same as the earlier type "B" OGRN lookup, except that it uses
            // OrganizationRegistryService's search resource rather than
            // OrganizationRegistrySearchService's.
            var url = httpHelper.GetFullUri(OrganizationRegistryService.OrganizationsSearchResource, 1, 100);
            string endpoint = $"/eServices";

            var res = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByORGN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "B",
                    Ogrn = orgnip
                }.ToJsonData())
                    );

            // Single throws unless exactly one organization is returned.
            return res.Items
                .ToList()
                .Single();
        }

        /// <summary>
        /// Поиск организации в реестре ГИС по ОГРН
        /// </summary>
        /// <param name="orgn">ОГРН</param>
        OrganizationSearchResult SearchOrgByORGN(string orgn)
        {
            // Type "L" OGRN lookup against OrganizationRegistryService's search resource.
            var url = httpHelper.GetFullUri(OrganizationRegistryService.OrganizationsSearchResource, 1, 100);
            string endpoint = $"/eServices";

            var res = JsonConvert.DeserializeObject<OrgSearchResult>(
                httpHelper.DoPost(url, endpoint, new OrgSearchByORGN()
                {
                    ActingOrganizations = true,
                    FromEgr = true,
                    Region = null,
                    LastInfo = true,
                    OrganizationType = "L",
                    Ogrn = orgn
                }.ToJsonData())
                    );

            return res.Items
                .ToList()
                .Single();
        }

        #endregion

        #region Работа физическими лицами аккаунтов
        public RegistryPerson GetAccountPerson(string guid)
        {
            var url = httpHelper.GetFullUri(PersonRegistryService.PersonResource);
            // The person Guid is appended to the resource URI as a path segment.
            url = $"{url}/{guid}";
            string endpoint = $"/account/create/management";

            var respStr = httpHelper.DoGet(url, endpoint).ToString();

            // Logs the raw reply before parsing.
            this.OnLog(respStr, "httptest");
            return JsonConvert.DeserializeObject<RegistryPerson>(respStr);
        }
        #endregion

        #region Работа с физическими лицами Договора найма
        public RegistryPerson GetAgreementRentPerson(string personGuid, string agreementGuid)
        {
            var url = httpHelper.GetFullUri(PersonRegistryService.PersonResource);
            url = $"{url}/{personGuid}";
            // The agreement Guid appears only in the endpoint path. The person is addressed
            // through the URI.
            string endpoint = $"/agreements/dogpoi/view/{agreementGuid}/info";

            return JsonConvert.DeserializeObject<RegistryPerson>(
                httpHelper.DoGet(url, endpoint).ToString()
                    );
        }
        #endregion

        #region Физическое лицо

        #region Поиск физ.лица в реестре ГИС ЖКХ

        /// <summary>
        /// Регистрация физ лица в реестре ГИС ЖКХ
        /// </summary>
        /// <param name="person">Person</param>
        public string PersonRegistry(Person person)
        {
            // Registers the person and returns the raw reply text unparsed.
            var url = httpHelper.GetFullUri(PersonRegistryService.PersonResource);
            string endpoint = $"/account/create/management";

            var response = httpHelper.DoPost(url, endpoint, person.ToJsonData()).ToString();
            return response;
        }

        /// <summary>
        /// Поиск физ лица в реестре ГИС ЖКХ
        /// </summary>
        /// <param name="person">RegistryPerson</param>
        public PersonResult SearchPersons(RegistryPerson person, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Page and page size go into the URI, as in the agreement listing.
            var url = httpHelper.GetFullUri(PersonRegistryService.PersonsSearchResource, page, itemsPerPage);
            string endpoint = $"/account/create/management";

            // SNILS takes priority. A person with both SNILS and document data is searched by
            // SNILS alone.
            if (!string.IsNullOrEmpty(person.Snils))
            {
                // A fresh object is built so that only the search keys are serialized. The
                // caller's object is left unchanged.
                person = new RegistryPerson { Snils = person.Snils };
            }
            else if (!string.IsNullOrEmpty(person.IdentificationDocumentNumber) &&
                    !string.IsNullOrEmpty(person.IdentificationDocumentType?.Guid))
            {
                // Document search needs both a number and a document type Guid. The series is
                // copied when present and may be empty.
                person = new RegistryPerson
                {
                    IdentificationDocumentNumber = person.IdentificationDocumentNumber,
                    IdentificationDocumentType = person.IdentificationDocumentType,
                    IdentificationDocumentSeries = person.IdentificationDocumentSeries
                };
            }
            else throw new Exception("Для поиска физ лица необходимо заполнить \"СНИЛС\", или \"Номер документа\" и \"Вид документа\"");

            // The POST is sent only after one of the two key sets was found; otherwise the
            // exception above is thrown first.
            return JsonConvert.DeserializeObject<PersonResult>(httpHelper.DoPost(url, endpoint, person.ToJsonData()));
        }
        #endregion

        #endregion
    }
}
