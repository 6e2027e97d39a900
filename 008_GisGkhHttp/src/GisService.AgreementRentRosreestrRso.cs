/*
 * Wraps the HTTP endpoints of several services as methods of the shared GisService partial class:
 * person and organization lookups, common-property rent agreements and their payments,
 * property-register searches, and resource-supply (RSO) agreements with their houses. Each request
 * method gets an absolute address from httpHelper.GetFullUri, picks a relative path, and sends
 * JSON built by ToJsonData through DoGet, DoPost or DoPut. Where a result is wanted, it parses the
 * response text with Newtonsoft.Json. Most list searches come in pairs: an internal overload
 * fetches one page, and a public overload loops over pages until a page comes back shorter than
 * the page size. Several raw responses go to OnLog under the "httptest" tag before parsing.
 */
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Ppa;
using FenveVik;
using Newtonsoft.Json;
using GisGkhHttp.Model.Rosreestr;
using GisGkhHttp.Model.Rso;
using GisGkhHttp.Model.Person;
using System;
using GisGkhHttp.Model.Rso.House;
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.AgreementRent.AdditionalClasses;

namespace GisGkhHttp
{
    public partial class GisService
    {
        #region Персоны

        /// <summary>
        /// Collects every page of a person search by calling the paged SearchPersons overload with
        /// page 1, 2, 3 and so on until a page holds fewer than itemsPerPage entries. Example: with
        /// itemsPerPage 50 and pages of 50, 50 and 12, three requests are made and 112 persons are
        /// returned. When the total is an exact multiple of the page size, the loop goes on to the
        /// next page and stops only when a page comes back shorter.
        /// </summary>
        public PersonResult SearchPersons(RegistryPerson person, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            var res = new List<RegistryPerson>();
            RegistryPerson[] res1;
            do
            {
                res1 = SearchPersons(person, page, itemsPerPage).RegistryPersons;
                res.AddRange(res1);
                page++;
            } while (res1.Count() == itemsPerPage);

            return new PersonResult
            {
                RegistryPersons = res.ToArray()
            };
        }

        /// <summary>
        /// Sends the person's JSON with PUT to the person registry resource and returns the
        /// response converted to text; nothing in the reply is parsed or checked here.
        /// </summary>
        public string PersonEdit(Model.Person.Person person)
        {
            string uri = httpHelper.GetFullUri(Resource.PersonRegistryService.PersonResource);
            string relative = "/account/create/management";
            var result = httpHelper.DoPut(uri, relative, person.ToJsonData());
            return result.ToString();
        }

        /// <summary>
        /// Получить данные аккаунта по ИНН
        /// </summary>
        /// <param name="inn"></param>
        /// <returns></returns>
        public CurrentUser GetUser(string inn = null)
        {
            string uri = httpHelper.GetFullUri(Resource.PpaService.getCurrentUserResource);
            string relative = "/organization/roles";
            // The reply is parsed into CurrentUser before the INN comparison, so a failed request
            // or an unparseable body surfaces here whatever inn was passed.
            var currentUser = JsonConvert.DeserializeObject<CurrentUser>(httpHelper.DoGet(uri, relative).ToString());
            // The check runs only when inn is supplied; a null inn accepts the returned account as
            // is. With inn "A" and a returned Inn of "B", the call throws instead of returning.
            if (inn != null && currentUser.Inn != inn)
            {
                throw new Exception("Ошибка при получении данных организации. Проверьте правильность ИНН");
            }
            return currentUser;
        }

        /// <summary>
        /// Получить доп настроки подключения по guid организации
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public OrganizationSettings GetOrganizationSettings(string guid)
        {
            // The organization guid is passed to GetFullUri together with the settings resource;
            // the parsed reply is returned without further checks.
            string uri = httpHelper.GetFullUri(Resource.PpaService.guidOrganizationSettingsResource, guid);
            string relative = "/organization/setting";
            var orgSettings = JsonConvert.DeserializeObject<OrganizationSettings>(httpHelper.DoGet(uri, relative).ToString());
            return orgSettings;
        }

        /// <summary>
        /// Получить данные организации из ППА
        /// </summary>
        /// <param name="ogrn"></param>
        /// <returns></returns>
        public PpaOrgSearchResult GetOrgPpa(string ogrn)
        {
            string uri = httpHelper.GetFullUri(Resource.PpaService.findOrganizationListResource);
            // The OGRN is appended as the ogrn query parameter onto the built address.
            uri = uri + "?ogrn=" + ogrn;
            string relative = "/eServices";
            var org = JsonConvert.DeserializeObject<PpaOrgSearchResult[]>(httpHelper.DoGet(uri, relative));
            // A null deserialization result, for example from a JSON null body, gives null.
            // Otherwise Single requires the array to hold exactly one organization: it throws on
            // an empty array and on more than one match.
            if (org == null)
            {
                return null;
            }
            return org.Single();
        }

        #endregion Персоны

        #region ДОИ 

        #region РСО 

        /// <summary>
        /// Approves a rent-agreement payment: the guid goes into the approval address, and the PUT
        /// body is EmptyJson, so the call carries no payment data. The reply is not inspected.
        /// </summary>
        public void ApproveAgreementRentPayment(string guid)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementPaymentService.approvalResource, guid);
            string relativeUri = $"/agreements/dogpoi";
            var res = httpHelper.DoPut(uri, relativeUri, EmptyJson);
        }
        /// <summary>
        /// Archives a payment by sending the archive request object with PUT to the payment
        /// termination resource.
        /// </summary>
        public void AchiveAgreementRentPayment(AgreementRentPaymentAchive agreementRentPaymentAchive)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementPaymentService.terminationResource);
            string relativeUri = $"/agreements/dogpoi";
            var res = httpHelper.DoPut(uri, relativeUri, agreementRentPaymentAchive.ToJsonData());
        }

        /// <summary>
        /// Creates a payment by POSTing the DTO to the add/update resource and returns the raw
        /// response text. EditAgreementRentPayment sends the same DTO shape to the same resource
        /// with PUT instead.
        /// </summary>
        public string AddAgreementRentPayment(RentAgreementPaymentDTO rentAgreementPaymentDTO)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementPaymentService.addUpdateResource);
            string relativeUri = $"/agreements/dogpoi";
            return httpHelper.DoPost(uri, relativeUri, rentAgreementPaymentDTO.ToJsonData());
        }
        /// <summary>
        /// Reads one payment by guid with GET and parses the reply straight into the same DTO type
        /// used for creating and editing.
        /// </summary>
        public RentAgreementPaymentDTO GetAgreementPayment(string guid)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementPaymentService.getResource, guid);
            string relativeUri = $"/agreements/dogpoi";
            return JsonConvert.DeserializeObject<RentAgreementPaymentDTO>(httpHelper.DoGet(uri, relativeUri).ToString());
        }
        public void EditAgreementRentPayment(RentAgreementPaymentDTO rentAgreementPaymentDTO)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementPaymentService.addUpdateResource);
            string relativeUri = $"/agreements/dogpoi";
            var res = httpHelper.DoPut(uri, relativeUri, rentAgreementPaymentDTO.ToJsonData());
        }


        /// <summary>
        /// Создание договора ДОИ
        /// </summary>
        public string AddAgreementRent(AgreementRent agreementRent)
        {
            // Creation and editing share agreementActionResource. They differ only in the verb
            // (POST here, PUT in EditAgreementRent) and in the relative path ending in create or
            // edit. Only creation returns the response text.
            string uri = httpHelper.GetFullUri(Resource.RentAgreementService.agreementActionResource);
            string relativeUri = $"/agreements/dogpoi/create";
            return httpHelper.DoPost(uri, relativeUri, agreementRent.ToJsonData());
        }

        /// <summary>
        /// Утверждение договора ДОИ
        /// </summary>
        public void ApproveAgreementRent(string guid)
        {
            // Approval follows the same pattern as payment approval: the guid is in the address
            // and EmptyJson is the body.
            string uri = httpHelper.GetFullUri(Resource.RentAgreementService.approvalResource, guid);
            string relativeUri = $"/agreements/dogpoi";
            var res = httpHelper.DoPut(uri, relativeUri, EmptyJson);
        }

        /// <summary>
        /// Расторжение договора ДОИ 
        /// </summary>
        public void TerminateAgreementRent(AgreementRentTerminate agreementRentTerminate)
        {
            // Termination and annulment are separate resources (terminationResource here,
            // annulmentResource in AchiveAgreementRent), each fed its own request object.
            string uri = httpHelper.GetFullUri(Resource.RentAgreementService.terminationResource);
            string relativeUri = $"/agreements/dogpoi";
            var res = httpHelper.DoPut(uri, relativeUri, agreementRentTerminate.ToJsonData());
        }
        /// <summary>
        /// Аннулирование договора ДОИ
        /// </summary>
        public void AchiveAgreementRent(AgreementRentAchive agreementRentAchive)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementService.annulmentResource);
            string relativeUri = $"/agreements/dogpoi";
            var res = httpHelper.DoPut(uri, relativeUri, agreementRentAchive.ToJsonData());
        }
        /// <summary>
        /// Редактирование договора ДОИ
        /// </summary>
        public void EditAgreementRent(AgreementRent agreementRent)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementService.agreementActionResource);
            string relativeUri = $"/agreements/dogpoi/edit";
            var res = httpHelper.DoPut(uri, relativeUri, agreementRent.ToJsonData());
        }
        /// <summary>
        /// Получить договор ДОИ 
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public AgreementRent GetAgreementRent(string guid)
        {
            string uri = httpHelper.GetFullUri(Resource.RentAgreementService.agreementGetResource, guid);
            string relativeUri = $"/agreements/dogpoi";
            // The raw text is logged before it is deserialized, so a reply that fails to parse
            // still appears in the log.
            string data = httpHelper.DoGet(uri, relativeUri);
            this.OnLog(data, "httptest");
            return JsonConvert.DeserializeObject<AgreementRent>(data);
        }

        /// <summary>
        /// Ленивый метод получения договоров (постепенное заполнение)
        /// </summary>
        /// <param name="fiasList"></param>
        /// <param name="filterRents"></param>
        /// <param name="ownerRootGuid"></param>
        /// <param name="ownerType"></param>
        /// <returns></returns>
        public IEnumerable<AgreementRent> GetAgreementRentListLazy(List<string> fiasList, List<Filter> filterRents, string ownerRootGuid, string ownerType, string docNumber = null, string termDateFrom = null)
        {
            // The method is an iterator, so no request is sent until the caller starts
            // enumerating, and stopping early avoids later requests. Whether houses (fiasList) and
            // filters (filterRents) are supplied selects one of four strategies. An empty list is
            // treated the same as null.
            if (fiasList != null && fiasList?.Count > 0)
            {
                if (filterRents != null && filterRents?.Count > 0)
                {

                    // With both houses and filters, one full search runs per house and filter
                    // pair, so 2 houses and 3 filters give 6 searches. Each search gathers all of
                    // its pages before any of its items are yielded. An agreement matched by
                    // several pairs is yielded once per pair.
                    foreach (string fias in fiasList)
                    {
                        foreach (var filterRent in filterRents)
                        {
                            var res1 = this.GetAgreementRentList(new AgreementRentSearchRequest(ownerRootGuid, ownerType, fias, filterRent))?.AgreementRents;

                            foreach (var item in res1)
                            {
                                yield return item;
                            }

                        }

                    }

                }
                else
                {
                    {
                        // Houses without filters: one full search per house, yielded house by
                        // house in list order.
                        foreach (string fias in fiasList)
                        {
                            var res1 = this.GetAgreementRentList(new AgreementRentSearchRequest(ownerRootGuid, ownerType, fias))?.AgreementRents;

                            foreach (var item in res1)
                            {
                                yield return item;
                            }

                        }
                    }
                }
            }
            else
            {
                if (filterRents != null && filterRents?.Count > 0)
                {


                    // Filters without houses: each filter is searched with a null house code and
                    // only the owner arguments.
                    foreach (var filterRent in filterRents)
                    {
                        var res1 = this.GetAgreementRentList(new AgreementRentSearchRequest(ownerRootGuid, ownerType, null, filterRent))?.AgreementRents;

                        foreach (var item in res1)
                        {
                            yield return item;
                        }
                    }


                }
                else
                {

                    // With neither houses nor filters, the method pages by itself instead of
                    // calling the collecting overload. Each page's items are yielded as soon as
                    // that page arrives, and a caller that stops early saves the remaining
                    // requests.
                    int page = 1;
                    AgreementRent[] res = { };
                    bool isContentReceived = false;

                    do
                    {
                        // A page that throws ends the enumeration with its error.
                        try
                        {
                            res = this.GetAgreementRentList(new AgreementRentSearchRequest(ownerRootGuid, ownerType), page, AgreementItemPerPage).AgreementRents;
                            _writer?.WriteLine($"Получено {res.Length} ДОИ");

                            // An empty page jumps straight to the loop test, skipping page++ and
                            // the yield. Its length of 0 differs from any nonzero
                            // AgreementItemPerPage, so the loop ends there.
                            if (res.Length == 0)
                            {
                                continue;
                            }
                            isContentReceived = true;
                        }
                        catch
                        {
                            // Items already yielded from earlier pages stay with the caller when
                            // this rethrow ends the enumeration.
                            isContentReceived = false;
                            throw;
                        }
                        // Items are yielded after the try block rather than inside it, because C#
                        // does not allow yield return in a try block that has a catch clause.
                        page++;
                        // A full page of exactly AgreementItemPerPage items triggers another
                        // request. With 100 per page, pages of 100 and 40 mean two requests and
                        // 140 items yielded.
                        if (isContentReceived)
                        {
                            foreach (var item in res)
                            {
                                yield return item;
                            }
                        }

                    } while (res.Count() == AgreementItemPerPage);


                }
            }
        }



        /// <summary>
        /// Eager counterpart of the houses-only branch: it runs a full search per house and
        /// concatenates the results in house order. It does not check fiasList first. An empty list
        /// gives an empty result with no requests, and a null list throws when the foreach starts.
        /// </summary>
        public List<AgreementRent> GetAgreementRentList(string ownerRootGuid, string ownerType, List<string> fiasList)
        {

            List<AgreementRent> list = new List<AgreementRent>();

            foreach (string fias in fiasList)
            {
                var res1 = this.GetAgreementRentList(new AgreementRentSearchRequest(ownerRootGuid, ownerType, fias))?.AgreementRents;

                list.AddRange(res1);
            }


            return list;

        }

        /// <summary>
        /// Получить список объектов "Договоров ДОИ" по заданному запросу
        /// </summary>
        /// <param name="request">Запрос</param>
        public AgreementRentSearchResult GetAgreementRentList(AgreementRentSearchRequest request)
        {
            // Gathers every page for one request into a single result. Pages are requested with
            // AgreementItemPerPage items, and the loop continues while a page comes back full.
            int page = 1;
            var res = new List<AgreementRent>();

            bool isContentReceived = false;
            try
            {
                AgreementRent[] res1 = new AgreementRent[] { };
                do
                {
                    // A page's failure is passed on to the outer handler below.
                    try
                    {
                        res1 = this.GetAgreementRentList(request, page, AgreementItemPerPage).AgreementRents;

                        // An empty page skips page++ and AddRange and goes to the loop test, which
                        // ends the loop because 0 is not the page size.
                        if (res1.Length == 0)
                        {
                            continue;
                        }

                        isContentReceived = true;
                    }
                    catch
                    {
                        isContentReceived = false;
                        throw;
                    }
                    page++;

                    if (isContentReceived)
                    {
                        res.AddRange(res1);
                    }

                } while (res1?.Count() == AgreementItemPerPage);
            }
            catch (Exception exp)
            {
                // Access failures are recognized only by message text. An exception whose message
                // contains "(403) Forbidden" is replaced by a new exception with a readable access
                // message and no inner exception. Any other exception is rethrown unchanged.
                // Either way, items from pages fetched before the failure are discarded.
                if (exp.Message.Contains("(403) Forbidden"))
                {
                    throw new Exception("Ошибка получения данных. Нет прав доступа к договорам на пользование общим имуществом.");
                }
                throw;
            }

            return new AgreementRentSearchResult
            {
                AgreementRents = res.ToArray()
            };
        }

        internal AgreementRentSearchResult GetAgreementRentList(AgreementRentSearchRequest request, int page, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            // Fetches a single page: page and itemsPerPage go to GetFullUri with the search
            // resource, and the request's JSON is the POST body. The callers in this class pass
            // AgreementItemPerPage rather than the GET_LIMIT default.
            string uri = httpHelper.GetFullUri(Resource.RentAgreementService.searchResource, page, itemsPerPage);
            string relativeUri = $"/agreements/dogpoi";
            var agreementListStringData = httpHelper.DoPost(uri, relativeUri, request.ToJsonData());
            // The raw page text is logged before parsing, in the same way as GetAgreementRent.
            this.OnLog(agreementListStringData, "httptest");


            AgreementRentSearchResult agreementListData = JsonConvert.DeserializeObject<AgreementRentSearchResult>(agreementListStringData);
            return agreementListData;
        }
        #endregion

        #region Росреестр

        /// <summary>
        /// Pages through the register search with GET_LIMIT items per page until a page holds
        /// fewer, appending results in page order. Example: with a limit of 100 and pages of 100
        /// and 7, two requests return 107 entries.
        /// </summary>
        public List<RealtyData> GetRosreestrRealtySearchList(RealtySearch realtySearch)
        {
            int page = 1;
            int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT;
            var res = new List<RealtyData>();
            List<RealtyData> res1;
            do
            {
                res1 = this.GetRosreestrRealtySearchList(page, itemsPerPage, realtySearch).RealtyList;
                res.AddRange(res1);
                page++;
            } while (res1.Count == itemsPerPage);

            return res;

        }

        /// <summary>
        /// Single register page: page and page size travel in the address, and the search criteria
        /// are sent as the POST body with the root as relative path.
        /// </summary>
        internal RealtySearchResult GetRosreestrRealtySearchList(int page, int itemsPerPage, RealtySearch realtySearch)
        {
            string uri = httpHelper.GetFullUri(Resource.ServiceResources.RosreestrService.SearchResource, page, itemsPerPage);
            string relativeUri = $"/";
            var res = httpHelper.DoPost(uri, relativeUri, realtySearch.ToJsonData());
            return JsonConvert.DeserializeObject<RealtySearchResult>(res);
        }

        public RealtySearchApartmentsResult RosreestrRealtySearchApartments(RealtySearchApartments searchApartments)
        {
            string uri = httpHelper.GetFullUri(Resource.ServiceResources.RosreestrService.SearchApartmentsResource);
            string relativeUri = $"/apartment";
            var re = httpHelper.DoPost(uri, relativeUri, searchApartments.ToJsonData());
            return JsonConvert.DeserializeObject<RealtySearchApartmentsResult>(re);
        }

        public DetailsResult RosreestrSearchApartmentsVersionsDetails(string guid)
        {
            var uri = httpHelper.GetFullUri(Resource.ServiceResources.RosreestrService.SearchApartmentsVersionsDetailsResource);
            string relativeUri = $"/apartment";
            // Version details name the apartment by guid only; the dictionary still carries a
            // rootGuid key whose value is null.
            var request = new Dictionary<string, object>
            {
                { "guid", guid },
                { "rootGuid", null }
            };
            var re = httpHelper.DoPost(uri, relativeUri, request.ToJsonData());
            return JsonConvert.DeserializeObject<DetailsResult>(re);
        }

        /// <summary>
        /// Apartment and room detail lookups take the same DetailsSearch and return the same
        /// DetailsResult. They differ only in resource and relative path.
        /// </summary>
        public DetailsResult RosreestrSearchApartmentsDetails(DetailsSearch detailsSearch)
        {
            var uri = httpHelper.GetFullUri(Resource.ServiceResources.RosreestrService.SearchApartmentsDetailsResource);
            string relativeUri = $"/apartment";

            var re = httpHelper.DoPost(uri, relativeUri, detailsSearch.ToJsonData());
            return JsonConvert.DeserializeObject<DetailsResult>(re);
        }

        public DetailsResult RosreestrSearchRoomsDetails(DetailsSearch detailsSearch)
        {
            var uri = httpHelper.GetFullUri(Resource.ServiceResources.RosreestrService.SearchRoomsDetailsResource);
            string relativeUri = $"/room";
            var re = httpHelper.DoPost(uri, relativeUri, detailsSearch.ToJsonData());
            return JsonConvert.DeserializeObject<DetailsResult>(re);
        }

        #endregion

        #region Рсо

        /// <summary>
        /// Runs a full RSO search per house code and concatenates the results in list order;
        /// agreements returned for several houses are kept once per house. A null or empty list
        /// falls back to a single search whose house code is null.
        /// </summary>
        public RsoInfo[] GetRsoList(List<string> fiasHouseList)
        {
            var list = new List<RsoInfo>();

            if (fiasHouseList != null && fiasHouseList?.Count > 0)
            {
                foreach (string fias in fiasHouseList)
                {
                    list.AddRange(this.GetRsoList(fias));
                }
            }
            else
            {
                // The cast selects the string overload, because a bare null would be ambiguous
                // between this List<string> overload and GetRsoList(string).
                list.AddRange(this.GetRsoList((string)null));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Pages the RSO search with a fixed page size of 10, not GET_LIMIT. The loop stops at the
        /// first page with fewer than 10 entries, so pages of 10, 10 and 4 give 24 agreements from
        /// three requests.
        /// </summary>
        public RsoInfo[] GetRsoList(string fias = null)
        {
            int page = 1;
            int itemsPerPage = 10;
            var res = new List<RsoInfo>();
            RsoInfo[] res1;
            do
            {
                res1 = this.GetRsoList(fias, page, itemsPerPage);
                res.AddRange(res1);
                page++;
            } while (res1.Count() == itemsPerPage);

            return res.ToArray();
        }

        internal RsoInfo[] GetRsoList(string fias, int page, int itemsPerPage)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoSearchResource, page, itemsPerPage);
            string relativeUri = $"/agreements/provider";
            // The criteria set only the house code, which is the fias argument and may be null.
            // Both periods are sent as newly constructed Period objects, and the house guid is
            // null.
            var request = new RsoSearch
            {
                SignDatePeriod = new Period(),
                VersionCreationPeriod = new Period(),
                FullAddressSearchCriteria = new Model.Rso.House.FullAddressSearchCriteria
                {
                    HouseRef = new GisGkhHttp.Model.Ref
                    {
                        Code = fias,
                        Guid = null,
                    }
                }
            };

            var accListStringData = httpHelper.DoPost(uri, relativeUri, request.ToJsonData());
            this.OnLog(accListStringData, "httptest");

            RsoSearchResult accList = JsonConvert.DeserializeObject<RsoSearchResult>(accListStringData);
            // Only ElementList is handed back; any other fields of the parsed RsoSearchResult are
            // dropped here.
            return accList.ElementList;
        }

        public RsoData GetRso(string guid)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoDataResource, guid);
            string relativeUri = $"/agreements/provider";
            string data = httpHelper.DoGet(uri, relativeUri);
            this.OnLog(data, "httptest");
            return JsonConvert.DeserializeObject<RsoData>(data);
        }

        /// <summary>
        /// Creates an agreement by POSTing the new-agreement data and returns the parsed RsoResult.
        /// </summary>
        public RsoResult PostRsoCreate(RsoNew agreementCreateData)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoResource);
            string relativeUri = $"/agreements/provider/create";
            var data = httpHelper.DoPost(uri, relativeUri, agreementCreateData.ToJsonData());
            RsoResult result = JsonConvert.DeserializeObject<RsoResult>(data);
            return result;
        }

        public RsoEditResult PutRsoEdit(RsoEdit rsoEdit)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoUpdateResource);
            // The edit path embeds rsoEdit.AgreementGuid, so that property must be set before
            // calling.
            string relativeUri = $"/agreements/provider/edit/{rsoEdit.AgreementGuid}/info";
            var data = httpHelper.DoPut(uri, relativeUri, rsoEdit.ToJsonData());
            RsoEditResult result = JsonConvert.DeserializeObject<RsoEditResult>(data);
            return result;
        }

        /// <summary>
        /// Prolongation sends a two-key body: agreementGuid and the new prolongDateTo. The reply is
        /// ignored.
        /// </summary>
        public void PostRsoProlongation(string guid, DateTime date)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoProlongationResource);
            string relativeUri = $"/agreements/provider";
            var request = new Dictionary<string, object>
                {
                    { "agreementGuid", guid },
                    { "prolongDateTo", date }
                };
            httpHelper.DoPost(uri, relativeUri, request.ToJsonData());
        }

        public void PutRsoApproval(string guid)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoApprovalResource, guid);
            // The guid appears both in the approval address and in the relative view path.
            string relativeUri = $"/agreements/provider/view/{guid}/info";

            httpHelper.DoPut(uri, relativeUri, new JsonData(string.Empty));
        }

        /// <summary>
        /// Annulment sends the agreement as entityGuid together with a free-text reason; nothing is
        /// returned.
        /// </summary>
        public void PutRsoAnnulment(string guid, string reason)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoAnnulmentResource);
            string relativeUri = $"/agreements/provider";
            var request = new Dictionary<string, object>
                {
                    { "entityGuid", guid },
                    { "reason", reason }
                };
            httpHelper.DoPut(uri, relativeUri, request.ToJsonData());
        }

        public void PutRsoTermination(RsoTermination rsoTermination)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoTerminationResource);
            // Termination builds its relative path from AgreementRootGuid, so that property must
            // be set on the request.
            string relativeUri = $"/agreements/provider/view/{rsoTermination.AgreementRootGuid}/info";
            httpHelper.DoPut(uri, relativeUri, rsoTermination.ToJsonData());
        }
        /// <summary>
        /// Получить список объектов (в т.ч. помещений), включенных в Договоры РСО с заданными данными из ГИС ЖКХ
        /// </summary>
        /// <param name="agreementVersionGuid">Guid версии договора</param>
        /// <returns></returns>
        public RsoHouseSearchResult GetRsoHouseList(string agreementVersionGuid)
        {
            // Pages the agreement's house list ten at a time until a page holds fewer than ten
            // entries, then wraps all collected houses in a fresh result.
            int page = 1;
            int itemsPerPage = 10;
            var res = new List<RsoHouseData>();
            RsoHouseData[] res1;
            do
            {
                res1 = this.GetRsoHouseList(page, itemsPerPage, agreementVersionGuid).ElementList;
                res.AddRange(res1);
                page++;
            } while (res1.Count() == itemsPerPage);

            return new RsoHouseSearchResult
            {
                ElementList = res.ToArray()
            };
        }
        /// <summary>
        /// Получить список объектов (в т.ч. помещений), включенных в Договоры РСО с заданными данными (непосредственный запрос)
        /// </summary>
        /// <param name="page"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        internal RsoHouseSearchResult GetRsoHouseList(int page, int itemsPerPage, string agreementVersionGuid)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoHouseSearchResource, page, itemsPerPage);
            // agreementVersionGuid appears both in the relative path and in the request body. Page
            // and page size travel in the address built by GetFullUri.
            string relativeUri = $"/agreements/provider/view/{agreementVersionGuid}/info";
            var request = new Dictionary<string, object>
                {
                    { "agreementVersionGuid", agreementVersionGuid }
                };

            var accListStringData = httpHelper.DoPost(uri, relativeUri, request.ToJsonData());
            this.OnLog(accListStringData, "httptest");

            // The whole parsed result is returned, and the paging caller reads only its
            // ElementList.
            RsoHouseSearchResult accList = JsonConvert.DeserializeObject<RsoHouseSearchResult>(accListStringData);

            return accList;
        }

        public RsoHouseResult PostRsoHouseCreate(string agreementGuid, RsoHouseCreate rsoHouseCreate)
        {
            string uri = httpHelper.GetFullUri(Resource.RsoService.RsoHouseResource);
            // Adds a house to an agreement: the agreement guid goes into the relative plan path,
            // and the house data is the POST body. The reply is parsed into RsoHouseResult.
            string relativeUri = $"/agreements/provider/edit/{agreementGuid}/plan";
            var data = httpHelper.DoPost(uri, relativeUri, rsoHouseCreate.ToJsonData());
            RsoHouseResult result = JsonConvert.DeserializeObject<RsoHouseResult>(data);
            return result;
        }



        #endregion



        #endregion
    }
}
