/*
 * Wraps the HTTP calls for personal accounts and additional agreements, and for the reports,
 * payments, rate consumption entries, tariffs and regulations tied to a management agreement, as
 * part of GisService. Each method builds a resource address from a service constant through
 * httpHelper.GetFullUri and pairs it with a second path string. It sends them with DoGet, DoPost
 * or DoPut and usually deserializes the JSON reply with Newtonsoft.Json into a model type. The
 * list methods without a page argument call their paged internal overloads repeatedly and collect
 * items until a page comes back short or null. Edit, approval and annulment calls take previously
 * loaded objects and copy their guids, version guids and LastUpdate values into the request.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.Managment;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Model.Managment.Agreement.Information;
using GisGkhHttp.Model.Managment.Agreement.Payment;
using GisGkhHttp.Model.Managment.Agreement.Report;
using GisGkhHttp.Model.Managment.AdditionalAgreement;
using GisGkhHttp.Resource;
using GisGkhHttp.Resource.ServiceResources;
using FenveVik.AppSettings;
using FenveVik.Helpers;
using FenveVik.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
    public partial class GisService
    {
        #region Лицевой Счёт
        /// <summary>
        /// Collects accounts of every AccountType into one result. It walks the enum names and
        /// turns each back into its value. It then sends one search per type with the given
        /// management type, the optional address, and GisResourceDefines.GET_LIMIT as the second
        /// argument. If the types returned 5, 0 and 2 accounts, the result would hold 7, in enum
        /// order. Empty results are skipped before merging.
        /// </summary>
        public AccountSearchResult GetAccountList(string accountManagementType = "RUNNING", Model.Address address = null)
        {
            var accounts = new List<AccountInfo>();
            foreach (string accountTypeString in Enum.GetNames(typeof(AccountType)))
            {
                // Round-trips the enum name through the GetEnum extension to get the typed value
                // that AccountSearchRequest takes.
                var accountType = accountTypeString.GetEnum<AccountType>();
                var search = new AccountSearchRequest(accountType, accountManagementType, address);
                var result = GetAccountList(search, GisResourceDefines.GET_LIMIT);
                if (result.Accounts.Length == 0)
                    continue;
                accounts.AddRange(result.Accounts);
            }
            return new AccountSearchResult { Accounts = accounts.ToArray() };
        }

        /// <summary>
        /// Paged variant fixed to MANAGEMENT accounts with the RUNNING management type and no
        /// address filter. The page and page size are passed straight on to the overload that takes
        /// a search request.
        /// </summary>
        public AccountSearchResult GetAccountList(int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            var search = new AccountSearchRequest(AccountType.MANAGEMENT, "RUNNING", null);
            return GetAccountList(search, page, itemsPerPage);
        }
        /// <summary>
        /// Fetches one account by guid. The guid is appended as an extra path segment to the
        /// findAccount address. The raw reply is logged twice, through OnLog and at Debug level in
        /// the application log system, and then deserialized as AccountData.
        /// </summary>
        public AccountData GetAccount(string guid)
        {
            // set resource uri
            var resource = httpHelper.GetFullUri(AccountService.findAccount);
            resource += $"/{guid}";

            // set body uri
            var bodyUri = "/account/list";
            //get response
            string response = httpHelper.DoGet(resource, bodyUri).ToString();
            OnLog(response, "httptest");

            AppContextHelper.Context.LogSystem.Log(response, LogLevel.Debug, "httptest");

            //convert to model
            return JsonConvert.DeserializeObject<AccountData>(response);
        }
        /// <summary>
        /// Creates an account. The path is chosen by the account's own type, lowercased, so an
        /// AccountType of MANAGEMENT posts with the path /account/create/management. The reply is
        /// parsed as AccountResult.
        /// </summary>
        public AccountResult AccountAdd(Account accountCreate)
        {
            string resource = httpHelper.GetFullUri(AccountService.createAccount);
            string bodyUri = $"/account/create/{accountCreate.AccountType.ToString().ToLower()}";

            // do request, get response
            string response = httpHelper.DoPost(resource, bodyUri, accountCreate.ToJsonData());

            // convert to model, return to caller
            return JsonConvert.DeserializeObject<AccountResult>(response);
        }
        /// <summary>
        /// Updates an existing account with PUT. The account's Guid has to be set because it is
        /// placed in the path, and the whole account is sent as the body.
        /// </summary>
        public AccountResult AccountEdit(Account accountEdit)
        {
            string resource = httpHelper.GetFullUri(AccountService.updateAccount);
            string bodyUri = $"/account/update/{accountEdit.Guid}/account-list";

            // do request, get response
            string response = httpHelper.DoPut(resource, bodyUri, accountEdit.ToJsonData());

            // convert to model, return to caller
            return JsonConvert.DeserializeObject<AccountResult>(response);
        }
        /// <summary>
        /// Posts the reference request to the findAccounts address and parses the reply directly as
        /// AccountReferenceByApartmentResult, without logging it.
        /// </summary>
        public AccountReferenceByApartmentResult GetAccountReferences(AccountReferenceRequest request)
        {
            string resource = httpHelper.GetFullUri(AccountService.findAccounts);
            string bodyUri = "/device/create/";

            return JsonConvert.DeserializeObject<AccountReferenceByApartmentResult>(httpHelper.DoPost(resource, bodyUri, request.ToJsonData()));
        }
        #endregion


        #region Service | actions

        /// <summary>
        /// Adds an additional agreement by POSTing it to the agreement action address. The parent
        /// AgreementGuid goes into the path, and the reply is discarded, so nothing is returned.
        /// </summary>
        public void AdditionalAgreementAdd(AdditionalAgreementNew additionalAgreementNew)
        {
            string resource = httpHelper.GetFullUri(AdditionalAgreementService.agreementActionResource);
            string bodyUri = $"/agreements/contract/edit/{additionalAgreementNew.AgreementGuid}/info";

            httpHelper.DoPost(resource, bodyUri, additionalAgreementNew.ToJsonData());
        }

        /// <summary>
        /// Removes an additional agreement with a PUT of the removal object to removeResource,
        /// using the fixed path /eServices. Nothing from the reply is returned.
        /// </summary>
        public void AdditionalAgreementRemove(AdditionalAgreementRemoval additionalAgreementRemoval)
        {
            string resource = httpHelper.GetFullUri(AdditionalAgreementService.removeResource);
            string bodyUri = $"/eServices";

            httpHelper.DoPut(resource, bodyUri, additionalAgreementRemoval.ToJsonData());
        }

        /// <summary>
        /// Uses the same address, path and body as AdditionalAgreementAdd and differs only in
        /// sending them with PUT instead of POST.
        /// </summary>
        public void SaveAdditionalAgreement(AdditionalAgreementNew additionalAgreement)
        {
            string resource = httpHelper.GetFullUri(AdditionalAgreementService.agreementActionResource);
            string bodyUri = $"/agreements/contract/edit/{additionalAgreement.AgreementGuid}/info";

            httpHelper.DoPut(resource, bodyUri, additionalAgreement.ToJsonData());
        }

        /// <summary>
        /// Convenience overload that reads the agreement guid and the guid of its VersionInfoDTO
        /// from a loaded agreement. VersionInfoDTO must not be null, or the call throws before any
        /// request.
        /// </summary>
        public AdditionalAgreementInfo[] GetAdditionalAgreementList(AgreementData agreement)
        {
            return GetAdditionalAgreementList(agreement.Guid, agreement.VersionInfoDTO.Guid);
        }

        /// <summary>
        /// Searches the additional agreements of one agreement version. The body holds only
        /// parentAgreementVersionGuid, while agreementGuid is used only in the path. The reply is
        /// parsed as a plain JSON array.
        /// </summary>
        public AdditionalAgreementInfo[] GetAdditionalAgreementList(string agreementGuid, string agreementVersionGuid)
        {
            string bodyUri = $"/agreements/contract/edit/{agreementGuid}/info";

            string resource = httpHelper.GetFullUri(AdditionalAgreementService.searchResource);
            
            var requestData = new DictionaryJsonData();
            requestData.Data.Add("parentAgreementVersionGuid", agreementVersionGuid);

            string response = httpHelper.DoPost(resource, bodyUri, requestData);

            return JsonConvert.DeserializeObject<AdditionalAgreementInfo[]>(response);
        }

        /// <summary>
        /// Convenience overload that takes both guids from an entry returned by
        /// GetAdditionalAgreementList.
        /// </summary>
        public AdditionalAgreementData GetAdditionalAgreement(AdditionalAgreementInfo additionalAgreementInfo)
        {
            return GetAdditionalAgreement(additionalAgreementInfo.AgreementGuid, additionalAgreementInfo.Guid);
        }

        /// <summary>
        /// Loads one additional agreement. Its own guid is passed to GetFullUri to form the
        /// address, and the parent agreement guid goes into the path. The raw reply is logged under
        /// httptest before parsing.
        /// </summary>
        public AdditionalAgreementData GetAdditionalAgreement(string agreementGuid, string additionalAgreementGuid)
        {
            string bodyUri = $"/agreements/contract/edit/{agreementGuid}/info";

            string resource = httpHelper.GetFullUri(AdditionalAgreementService.agreementGetResource, additionalAgreementGuid);

            var response = httpHelper.DoGet(resource, bodyUri).ToString();

            OnLog(response, "httptest");

            return JsonConvert.DeserializeObject<AdditionalAgreementData>(response);
        }

        /// <summary>
        /// Loads every report page for an agreement, starting at page 1. The loop continues only
        /// while a page holds exactly GisResourceDefines.GET_LIMIT items. With a limit of 100,
        /// pages of 100, 100 and 37 items mean three requests and 237 reports. A total that is an
        /// exact multiple of the limit costs one more request, which returns fewer items or none.
        /// </summary>
        public AgreementReportSearchResult GetAgreementReportList(string agreementGuid)
        {
            int page = 1;
            var allReportsData = new List<AgreementReportData>();

            List<AgreementReportData> reportItems;
            do
            {
                // Any exception from a page request or its parsing, including a null result, is
                // logged with the page number and stack trace and ends the loop. The caller then
                // gets the reports gathered so far instead of an error.
                try
                {
                    reportItems = GetAgreementReportList(agreementGuid, page).Items;
                }
                catch (Exception ex)
                {
                    OnLog($"Ошибка при загрузки \"Отчёт о выполнении договора управления\" со страницы \"{page}\"", "");
                    OnLog("StackTrace: " + ex.StackTrace, "");
                    break;
                }
                // A null or empty page adds nothing, and null also stops the loop through the
                // while condition.
                if (reportItems != null && reportItems.Count() > 0)
                {
                    allReportsData.AddRange(reportItems);
                }
                page++;
            } while (reportItems != null && reportItems.Count() == GisResourceDefines.GET_LIMIT);

            return new AgreementReportSearchResult { Items = allReportsData };
        }

        /// <summary>
        /// Requests one report page. Paging travels in the JSON body as pageIndex and
        /// elementsPerPage, with elementsPerPage fixed to GET_LIMIT so it matches the size check in
        /// the calling loop. An empty statuses array is also sent.
        /// </summary>
        internal AgreementReportSearchResult GetAgreementReportList(string agreementGuid, int page)

        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportSearchResource);
            string bodyUri = $"/agreements/contract/view/{agreementGuid}/reports";
            var data = new Dictionary<string, object> {
                    {"agreementGuid", agreementGuid},
                    {"elementsPerPage", GisResourceDefines.GET_LIMIT},
                    {"pageIndex", page},
                    {"statuses", new object[] {}}
                };

            return JsonConvert.DeserializeObject<AgreementReportSearchResult>(httpHelper.DoPost(resource, bodyUri, data.ToJsonData()));
        }

        /// <summary>
        /// Updates a report with PUT. Both the AgreementGuid and the report's own Guid go into the
        /// path, and the raw reply string is returned unparsed.
        /// </summary>
        public string AgreementReportEdit(AgreementReportNew agreementReportEdit)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportResource);
            string bodyUri = $"/agreements/contract/view/{agreementReportEdit.AgreementGuid}/report/edit/{agreementReportEdit.Guid}";

            return httpHelper.DoPut(resource, bodyUri, agreementReportEdit.ToJsonData());
        }
        /// <summary>
        /// Creates a report with POST to the same address as AgreementReportEdit, with an add path
        /// in place of the report guid, and returns the raw reply.
        /// </summary>
        public string AgreementReportAdd(AgreementReportNew agreementReport)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportResource);
            string bodyUri = $"/agreements/contract/view/{agreementReport.AgreementGuid}/report/add";

            return httpHelper.DoPost(resource, bodyUri, agreementReport.ToJsonData());
        }
        /// <summary>
        /// Removes a report. The report guid is passed to GetFullUri for the address, the agreement
        /// guid is used only in the path, and the PUT carries a JsonData built from an empty
        /// string.
        /// </summary>
        public void AgreementReportRemove(string agreementReportGuid, string agreementGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportRemovalResource, agreementReportGuid);
            string bodyUri = $"/agreements/contract/view/{agreementGuid}/reports";

            httpHelper.DoPut(resource, bodyUri, new JsonData(string.Empty));
        }
        /// <summary>
        /// Loads one report by guid, logging the raw reply under httptest before parsing it as
        /// AgreementReportData.
        /// </summary>
        public AgreementReportData GetAgreementReportData(string agreementReportGuid, string agreementDataGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportDataResource, agreementReportGuid);
            string bodyUri = $"/agreements/contract/view/{agreementDataGuid}/report/view/{agreementReportGuid}";

            var response = httpHelper.DoGet(resource, bodyUri);

            OnLog(response, "httptest");

            return JsonConvert.DeserializeObject<AgreementReportData>(response); ;
        }
        /// <summary>
        /// Loads a report version by guid from the version address and parses it as
        /// AgreementReportData, without logging.
        /// </summary>
        public AgreementReportData GetAgreementReportVersion(string agreementReportGuid, string agreementGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportVersionResource, agreementReportGuid);
            string bodyUri = $"/agreements/contract/view/{agreementGuid}/info/";

            return JsonConvert.DeserializeObject<AgreementReportData>(httpHelper.DoGet(resource, bodyUri)); ;
        }
        /// <summary>
        /// Sends a report for approval with PUT. The body pairs the report's Guid with its
        /// LastUpdate value exactly as loaded, so the report passed in has to carry both. The path
        /// uses the agreement's version guid, so agreementData.VersionInfoDTO must be set. The raw
        /// reply is returned.
        /// </summary>
        public string AgreementReportApproval(AgreementReportData agreementReportData, AgreementData agreementData)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportApprovalResource);
            string bodyUri = $"/agreements/contract/view/{agreementData.VersionInfoDTO.Guid}/info";

            var requestData = new Dictionary<string, object>() {
                        {"entityGuid",  agreementReportData.Guid},
                        {"lastUpdate", agreementReportData.LastUpdate }
                    };
            return httpHelper.DoPut(resource, bodyUri, requestData.ToJsonData());
        }
        /// <summary>
        /// Annuls a report with PUT. The body holds the reason, the report Guid as documentGuid,
        /// and its LastUpdate. When no reason is given, deleteReason is sent as an empty string
        /// rather than omitted.
        /// </summary>
        public string AgreementReportAnnuled(AgreementReportData agreementReportData, AgreementData agreementData, string txtDeleteReason = "")
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementReportAnnuledResource);
            string bodyUri = $"/agreements/contract/view/{agreementData.VersionInfoDTO.Guid}/info";

            var requestData = new Dictionary<string, object>() {
                        { "deleteReason", txtDeleteReason},
                        { "documentGuid", agreementReportData.Guid },
                        { "lastUpdate", agreementReportData.LastUpdate}
                    };

            return httpHelper.DoPut(resource, bodyUri, requestData.ToJsonData());
        }

        /// <summary>
        /// Loads every payment page for an agreement root, page by page like the report list, but
        /// without exception handling. A failing page request propagates to the caller, and the
        /// items gathered so far are not returned.
        /// </summary>
        public AgreementPaymentSearchResult GetAgreementPaymentList(string agreementRootGuid)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var allPaymentsData = new List<AgreementPaymentData>();
            AgreementPaymentData[] reportItems;
            do
            {
                reportItems = GetAgreementPaymentList(agreementRootGuid, page, itemsPerPage).Items;

                // A null Items array adds nothing and ends the loop, and a page shorter than
                // itemsPerPage also ends it.
                if (reportItems != null) allPaymentsData.AddRange(reportItems);
                page++;
            } while (reportItems != null && reportItems.Length == itemsPerPage);
            return new AgreementPaymentSearchResult { Items = allPaymentsData.ToArray() };
        }
        /// <summary>
        /// Requests one payment page. Page and itemsPerPage are passed to GetFullUri for the
        /// address and are also sent in the body as pageIndex and elementsPerPage.
        /// </summary>
        internal AgreementPaymentSearchResult GetAgreementPaymentList(string agreementRootGuid, int page, int itemsPerPage)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentSearchResource, page, itemsPerPage);
            string bodyUri = $"/agreements/contract/view/{agreementRootGuid}/payments";
            var data = new Dictionary<string, object> {
                    {"agreementRootGuid", agreementRootGuid},
                    {"statuses", new object[] {}},
                    {"pageIndex", page},
                    {"elementsPerPage", itemsPerPage }
                };

            return JsonConvert.DeserializeObject<AgreementPaymentSearchResult>(httpHelper.DoPost(resource, bodyUri, data.ToJsonData()));
        }
        /// <summary>
        /// Loads one payment by guid, logging the raw reply under httptest. The agreement root guid
        /// is used only in the path.
        /// </summary>
        public AgreementPaymentData GetAgreementPaymentData(string agreementPaymentGuid, string agreementRootGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentDataResource, agreementPaymentGuid);
            string bodyUri = $"/agreements/contract/view/{agreementRootGuid}/payments";

            var response = httpHelper.DoGet(resource, bodyUri);

            OnLog(response, "httptest");

            return JsonConvert.DeserializeObject<AgreementPaymentData>(response);
        }
        /// <summary>
        /// Loads a payment version by its version-info guid and parses it as AgreementPaymentData,
        /// without logging.
        /// </summary>
        public AgreementPaymentData GetAgreementPaymentVersion(string agreementPaymentversionInfoGuid, string agreementRootGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentVersionResource, agreementPaymentversionInfoGuid);
            string bodyUri = $"/agreements/contract/view/{agreementRootGuid}/info";

            return JsonConvert.DeserializeObject<AgreementPaymentData>(httpHelper.DoGet(resource, bodyUri));
        }
        /// <summary>
        /// Creates a payment with POST and returns the raw reply. AgreementPaymentEdit below uses
        /// the same address and path but sends PUT and returns nothing.
        /// </summary>
        public string AgreementPaymentAdd(AgreementPaymentNew agreementPayment, string agreementGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentResource);
            string bodyUri = $"/agreements/contract/view/{agreementGuid}/payments";

            return httpHelper.DoPost(resource, bodyUri, agreementPayment.ToJsonData());
        }
        public void AgreementPaymentEdit(AgreementPaymentNew agreementPaymentEdit, string agreementGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentResource);
            string bodyUri = $"/agreements/contract/view/{agreementGuid}/payments";

            httpHelper.DoPut(resource, bodyUri, agreementPaymentEdit.ToJsonData());
        }
        /// <summary>
        /// Sends a payment for approval with PUT. The guid and LastUpdate come from the loaded
        /// payment, and its AgreementRootGuid, not a separate argument, fills the path.
        /// </summary>
        public void AgreementPaymentApproval(AgreementPaymentData agreementPaymentData)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentApprovalResource);
            string bodyUri = $"/agreements/contract/edit/{agreementPaymentData.AgreementRootGuid}/payments";

            var requestData = new Dictionary<string, object>() {
                        {"entityGuid",  agreementPaymentData.Guid},
                        {"lastUpdate", agreementPaymentData.LastUpdate }
                    };

            httpHelper.DoPut(resource, bodyUri, requestData.ToJsonData());
        }
        /// <summary>
        /// Annuls a payment with PUT, using the same body shape as AgreementReportAnnuled: the
        /// reason (empty by default), the payment Guid as documentGuid, and LastUpdate.
        /// </summary>
        public void AgreementPaymentAnnuled(AgreementPaymentData agreementPaymentData, string txtDeleteReason = "")
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentAnnuledResource);
            string bodyUri = $"/agreements/contract/edit/{agreementPaymentData.AgreementRootGuid}/payments";

            var requestData = new Dictionary<string, object>() {
                        { "deleteReason", txtDeleteReason},
                        { "documentGuid", agreementPaymentData.Guid },
                        { "lastUpdate", agreementPaymentData.LastUpdate}
                    };

            httpHelper.DoPut(resource, bodyUri, requestData.ToJsonData());
        }
        /// <summary>
        /// Removes a payment. Its guid forms the address through GetFullUri, and the body is a
        /// JsonData built from an empty string.
        /// </summary>
        public void AgreementPaymentRemove(string agreementPaymentGuid, string agreementGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.agreementPaymentRemovalResource, agreementPaymentGuid);
            string bodyUri = $"/agreements/contract/view/{agreementGuid}/payments";

            httpHelper.DoPut(resource, bodyUri, new JsonData(string.Empty));
        }

        /// <summary>
        /// Loads all rate consumption entries for an agreement and region. Because page++ is a
        /// post-increment inside the call, the first request asks for page 1 and the next pass asks
        /// for page 2. The loop ends on a null or short page, as with payments.
        /// </summary>
        public InformationSearchResult GetAgreementRateConsumptionList(string agreementGuid, string regionCode)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var allData = new List<InformationData>();
            InformationData[] reportItems;

            do
            {
                reportItems = GetAgreementRateConsumptionList(agreementGuid, regionCode, page++, itemsPerPage).ElementList;
                if (reportItems != null) allData.AddRange(reportItems);
            } while (reportItems != null && reportItems.Length == itemsPerPage);

            return new InformationSearchResult { ElementList = allData.ToArray() };
        }
        /// <summary>
        /// Requests one page of rate consumption entries. Paging goes only through GetFullUri, and
        /// the path argument is empty. The body asks for annulled and expired entries too. The
        /// region code is sent as a nested object with a single code key, so the string "50"
        /// becomes regionCode: { code: "50" }.
        /// </summary>
        internal InformationSearchResult GetAgreementRateConsumptionList(string agreementGuid, string regionCode, int page, int itemsPerPage)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.rateConsumptionSearchResource, page, itemsPerPage);
            string bodyUri = "";
            var data = new Dictionary<string, object> {
                    {"agreementGuid", agreementGuid},
                    {"regionCode",new Dictionary<string, object> { {"code", regionCode }} },
                    {"showAnnuled", true },
                    {"showExpired", true }
                };

            return JsonConvert.DeserializeObject<InformationSearchResult>(httpHelper.DoPost(resource, bodyUri, data.ToJsonData()));
        }
        /// <summary>
        /// Saves the given RateConsumptionNew with POST and an empty path, returning the raw reply
        /// string.
        /// </summary>
        public string AgreementRateConsumptionSave(RateConsumptionNew agreementPayment)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.rateConsumptionSaveResource);
            string bodyUri = "";

            return httpHelper.DoPost(resource, bodyUri, agreementPayment.ToJsonData());
        }

        /// <summary>
        /// Loads all tariff entries for an agreement and region with the same post-increment paging
        /// loop as GetAgreementRateConsumptionList. A page of exactly itemsPerPage entries triggers
        /// one more request.
        /// </summary>
        public InformationSearchResult GetAgreementTariffList(string agreementGuid, string regionCode)
        {
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;
            var allData = new List<InformationData>();
            InformationData[] dataElemets;

            do
            {
                dataElemets = GetAgreementTariffList(agreementGuid, regionCode, page++, itemsPerPage).ElementList;
                if (dataElemets != null) allData.AddRange(dataElemets);
            } while (dataElemets != null && dataElemets.Length == itemsPerPage);

            return new InformationSearchResult { ElementList = allData.ToArray() };
        }
        /// <summary>
        /// Requests one tariff page. As with the rate consumption search, paging goes only into the
        /// address. The body asks for expired and terminated tariffs as well, with the field names
        /// spelled as they stand.
        /// </summary>
        internal InformationSearchResult GetAgreementTariffList(string agreementGuid, string regionCode, int page, int itemsPerPage)
        {
            string resource = httpHelper.GetFullUri(AgreementsManagementService.tariffSearchResource, page, itemsPerPage);
            string bodyUri = "";
            var data = new Dictionary<string, object> {
                    {"agreementGuid", agreementGuid},
                    {"regionCode",new Dictionary<string, object> { { "code", regionCode } } },
                    {"showExpiredTariffes", true },
                    {"showTerminatedTariffes", true }
                };

            return JsonConvert.DeserializeObject<InformationSearchResult>(httpHelper.DoPost(resource, bodyUri, data.ToJsonData()));
        }

        /// <summary>
        /// Loads a regulation by guid, which GetFullUri places into the guidResource address, and
        /// parses it as AgreementData.
        /// </summary>
        public AgreementData GetAgreementRegulation(string guid)
        {
            string resource = httpHelper.GetFullUri(AgreementsRegulationsService.guidResource, guid);
            string bodyUri = $"/charter/create/info/";

            return JsonConvert.DeserializeObject<AgreementData>(httpHelper.DoGet(resource, bodyUri));
        }
        /// <summary>
        /// Loads a regulation version, using the version guid both for the address and in the path.
        /// </summary>
        public AgreementData GetAgreementRegulationVersion(string versionGuid)
        {
            string resource = httpHelper.GetFullUri(AgreementsRegulationsService.versionResource, versionGuid);
            string bodyUri = $"/charter/view/info/{versionGuid}";

            return JsonConvert.DeserializeObject<AgreementData>(httpHelper.DoGet(resource, bodyUri)); ;
        }
        /// <summary>
        /// Creates a regulation with POST and returns the raw reply string, leaving any parsing to
        /// the caller.
        /// </summary>
        public string AgreementRegulationCreate(AgreementRegulationNew agreementCreateData)
        {
            string resource = httpHelper.GetFullUri(AgreementsRegulationsService.regulationResource);
            string bodyUri = $"/charter/create/info/";

            return httpHelper.DoPost(resource, bodyUri, agreementCreateData.ToJsonData());
        }
        #endregion
    }
}
