/*
 * Wraps the portal's REST endpoints for service (work) agreements, their payments and linked
 * houses, plus several classifier (NSI) lookups, as part of GisService. Each method builds a URL
 * through httpHelper.GetFullUri and passes it, with a second path string naming the related portal
 * page, to DoGet, DoPost or DoPut, then deserializes the JSON reply with Newtonsoft.Json. Most
 * list reads come in pairs: a one-page call and a wrapper that requests pages from 1 upward and
 * concatenates them. Methods that attach files call UploadFile first and turn the upload results
 * into attachment lists through AgreementWorkHelper before sending the agreement or payment. The
 * only shared state these methods use is httpHelper.
 */
using GisGkhHtml;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.AgreementWork;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.AWEdit;
using GisGkhHttp.Model.AgreementWork.Create;
using GisGkhHttp.Model.AgreementWork.Houses;
using GisGkhHttp.Model.AgreementWork.Payment;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Files.Enums;
using GisGkhHttp.Model.FileData;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Resource;
using GisGkhHttp.Resource.ServiceResources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Список платежей по версии договора услуг
        /// </summary>
        /// <param name="versionInfoGuid">Версия по договору услуг</param>
        /// <returns>Платежи с договором услуг</returns>
        public AWPayment[] GetAwPayments(string agreementWorkGuid, string versionInfoGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Pages are numbered from 1. The loop stops on the first page shorter than
            // itemsPerPage. With 100 per page and 237 payments, the pages hold 100, 100 and 37, so
            // there are three requests. With exactly 200 payments, a third request returns 0 items
            // and ends the loop.
            List<AWPayment> awPaymentList = new List<AWPayment>();
            int page = 1;
            AWPayment[] currentAwPaymentList = new AWPayment[0];
            try
            {
                do
                {
                    currentAwPaymentList = GetAwPayments(agreementWorkGuid, versionInfoGuid, page, itemsPerPage);
                    awPaymentList.AddRange(currentAwPaymentList);
                    page++;
                } while (currentAwPaymentList.Count() == itemsPerPage);
            }
            catch (Exception e)
            {
                // A forbidden reply is recognised only by the status text inside the exception
                // message, and it is replaced with a message about missing rights to agreement
                // payments. Any other exception is rethrown with its original stack trace. The
                // one-page overload does no such mapping.
                if (e.Message.Contains("(403) Forbidden"))
                {
                    throw new Exception("Ошибка получения данных. Нет прав доступа к платежам по договорам услуг.");
                }
                throw;
            }
            return awPaymentList.ToArray();
        }

        /// <summary>
        /// Список платежей по версии договора услуг порционо
        /// </summary>
        /// <param name="versionInfoGuid">Версия по договору услуг</param>
        /// <returns>Платежи с договором услуг</returns>
        public AWPayment[] GetAwPayments(string agreementWorkGuid, string versionInfoGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // The request body carries only the agreement guid. The version guid appears only in
            // the page path, and the page number and size are placed in the URL.
            Dictionary<string, Object> rdata = new Dictionary<string, object>() { { "agreementGuid", agreementWorkGuid } };
            string url = httpHelper.GetFullUri(WorkAgreementPaymentService.searchResource, page, itemsPerPage);
            return JsonConvert.DeserializeObject<AWPayment[]>(httpHelper.DoPost(url, "/agreements/work/view/" + versionInfoGuid + "/info", rdata.ToJsonData()));
        }

        /// <summary>
        /// Список платежей по версии договора услуг
        /// </summary>
        /// <param name="agreementWorkItem">Версия по договору услуг</param>
        /// <returns>Платежи с договором услуг</returns>
        public AWPayment[] GetAwPayments(AgreementWorkItem agreementWorkItem)
        {
            // With three arguments, overload resolution picks the paging overload above, so 100 is
            // the page size and all pages are fetched. The call uses the item's own Guid together
            // with the guid of its VersionInfoDTO.
            return this.GetAwPayments(agreementWorkItem.Guid, agreementWorkItem.VersionInfoDTO.Guid,100);
        }
        /// <summary>
        /// Список платежей по версии договора услуг
        /// </summary>
        /// <param name="agreementWorkItem">Версия по договору услуг</param>
        /// <returns>Платежи с договором услуг</returns>
        public AWPayment[] GetAwPayments(AgreementWorkData agreementWorkItem)
        {
            // Same as the AgreementWorkItem overload: it pages through all payments in pages of
            // 100.
            return this.GetAwPayments(agreementWorkItem.Guid, agreementWorkItem.VersionInfoDTO.Guid,100);
        }
        /// <summary>
        /// Платеж по версии договора услуг
        /// </summary>
        /// <param name="agreementWorkVersionGuid">Версия по договору услуг</param>
        /// <returns>Платеж по договору услуг</returns>
        public AWPayment GetAwPayment(string agreementWorkVersionGuid, string paymentGuid)
        {
            // The payment is addressed only by its guid in the URL. The agreement version guid
            // only shapes the page path.
            string url = httpHelper.GetFullUri("/agreements/api/rest/services/agreements/work/payment/" + paymentGuid);
            string response = httpHelper.DoGet(url, "/agreements/work/view/" + agreementWorkVersionGuid + "/info");
            return JsonConvert.DeserializeObject<AWPayment>(response);
        }

        /// <summary>
        /// Add Payment
        /// </summary>
        public string AddAwPayment(string agreementWorkVersionGuid, AWPayment payment, string fileName)
        {
            // A file name is required because the payment is always sent with exactly one uploaded
            // attachment.
            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));

            // Clearing Guid and LastUpdate makes the payload a new record. This changes the
            // caller's object, and it does so before the upload, so the change remains even if the
            // method then returns early. A missing VersionInfo is replaced with version 1, stamped
            // with the local time.
            payment.Guid = null;
            payment.LastUpdate = null;
            if (payment.VersionInfo == null)
            {
                payment.VersionInfo = new Model.AgreementWork.Payment.VersionInfo
                {
                    Guid = null,
                    VersionNumber = 1,
                    VersionDateTime = DateTime.Now
                };
            }

            // The upload happens before anything is posted. If its status is not "OK" (compared
            // case-insensitively), the method returns an empty string and sends no payment, so
            // callers must treat "" as failure.
            Model.FileData.FileData file = UploadFile(FileContext.agreements, fileName);

            List<Model.FileData.FileData> fileDataList = new List<Model.FileData.FileData>();
            if (file.Status.ToUpper() == "OK")
            {
                fileDataList.Add(file);
            }
            else
            {
                return "";
            }


            // Any attachments already on the payment are overwritten by the single uploaded file.
            Model.AgreementWork.AttachmentList[] attachments = AgreementWorkHelper.CreateAttachmentList(fileDataList);
            payment.Attachments = attachments;

            string url = httpHelper.GetFullUri("/agreements/api/rest/services/agreements/work/payment/");
            string headerValue = "/agreements/work/view/" + agreementWorkVersionGuid + "/info";
            JsonData rdata = new JsonData(JsonConvert.SerializeObject(payment));

            // The raw response text is used as the new payment guid, both as the return value and
            // on the payment object.
            string paymentGuidans = httpHelper.DoPost(url, headerValue, rdata);
            payment.Guid = paymentGuidans;
            return paymentGuidans;
        }

        /// <summary>
        /// Add Payment
        /// </summary>
        /// <param name="payment">Реквизиты платежа</param>
        public string AddAwPayment(AWPayment payment)
        {
            // This overload uploads nothing and does not reset fields. It takes the page path from
            // payment.VersionInfo.Guid, so VersionInfo must already be set, and it returns the raw
            // response.
            string url = httpHelper.GetFullUri("/agreements/api/rest/services/agreements/work/payment/");
            string headerValue = "/agreements/work/view/" + payment.VersionInfo.Guid + "/info";
            var response = httpHelper.DoPost(url, headerValue, payment.ToJsonData());
            return response;
        }

        /// <summary>
        /// Uses the same collection URL as creation but with PUT and an edit page path. The version
        /// comes from payment.VersionInfo.Guid, and the server's reply is discarded.
        /// </summary>
        public void EditAwPayment(AWPayment payment)
        {
            string url = httpHelper.GetFullUri("/agreements/api/rest/services/agreements/work/payment/");
            string headerValue = "/agreements/work/edit/" + payment.VersionInfo.Guid + "/info";
            httpHelper.DoPut(url, headerValue, (payment.ToJsonData()));
        }

        public void ApproveAwPayment(string agreementWorkVersionGuid, string paymentGuid)
        {
            // Approval identifies the payment only through the URL. The body is the class's
            // EmptyJson value.
            string url = httpHelper.GetFullUri("/agreements/api/rest/services/agreements/work/payment/" + paymentGuid + "/approval");
            string headerValue = "/agreements/work/view/" + agreementWorkVersionGuid + "/info";
            httpHelper.DoPut(url, headerValue, EmptyJson);
        }
        public void TerminateAwPayment(string agreementWorkVersionGuid, string paymentGuid, string reason)
        {
            // Unlike approval, termination uses a fixed URL and names the payment in the body
            // through documentGuid, together with deleteReason.
            string url = httpHelper.GetFullUri("/agreements/api/rest/services/agreements/work/payment/termination");
            string headerValue = "/agreements/work/view/" + agreementWorkVersionGuid + "/info";
            JsonData data = new JsonData(JsonConvert.SerializeObject(new Dictionary<string, object>() { { "documentGuid", paymentGuid }, { "deleteReason", reason } }));
            httpHelper.DoPut(url, headerValue, data);
        }
        /// <summary>
        /// Each house is searched separately and fully paged, and the results are concatenated in
        /// list order. An agreement linked to several listed houses can appear more than once. A
        /// null or empty list runs a single search with a null fias.
        /// </summary>
        public AgreementWorkItem[] GetAgreementWorkList(List<string> fiasHouseList)
        {
            List<AgreementWorkItem> res = new List<AgreementWorkItem>();
            if (fiasHouseList != null && fiasHouseList?.Count > 0)
            {
                foreach (var house in fiasHouseList)
                {
                    res.AddRange(this.GetAgreementWorkList(house));
                }
            }
            else
            {
                // The cast to string selects the paging overload rather than this list overload.
                res.AddRange(this.GetAgreementWorkList((string)null));
            }
            return res.ToArray();
        }

        /// <summary>
        /// Uses the same termination rule as the payment paging: it requests pages until one comes
        /// back shorter than itemsPerPage. No exceptions are mapped here.
        /// </summary>
        public AgreementWorkItem[] GetAgreementWorkList(string fias = null, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            List<AgreementWorkItem> awList = new List<AgreementWorkItem>();
            AgreementWorkItem[] currentAwList;
            do
            {
                currentAwList = this.GetAgreementWorkList(fias, page, itemsPerPage).Items;
                awList.AddRange(currentAwList);
                page++;
            } while (currentAwList.Count() == itemsPerPage);
            return awList.ToArray();
        }

        public AgreementWorkItems GetAgreementWorkList(string fias, int page, int itemsPerPage)
        {
            // The page and page size go into the URL. The fias value, which may be null, goes into
            // the search request body.
            string url = httpHelper.GetFullUri(WorkAgreementService.searchResource, page, itemsPerPage);
            AgreementWorkSearchRequest data = new AgreementWorkSearchRequest(fias);
            string response = httpHelper.DoPost(url, "/agreements", data.ToJsonData());
            return JsonConvert.DeserializeObject<AgreementWorkItems>(response);
        }

        public AgreementWorkData GetAgreementWorkVer(string agreementWorkVersionGuid)
        {
            // Loads one specific version by its version guid. GetAgreementWork(string) uses a
            // different resource keyed by the agreement guid.
            string url = httpHelper.GetFullUri(WorkAgreementService.versionResource, agreementWorkVersionGuid);
            string headerValue = "/agreements/work";
            string response = httpHelper.DoGet(url, headerValue);
            return JsonConvert.DeserializeObject<AgreementWorkData>(response);
        }

        public AgreementWorkData GetAgreementWork(string agreementWorkGuid)
        {
            // Loads by agreement guid through workResource, with the same page path as the version
            // lookup.
            string url = httpHelper.GetFullUri(WorkAgreementService.workResource, agreementWorkGuid);
            string headerValue = "/agreements/work";
            string response = httpHelper.DoGet(url, headerValue);
            return JsonConvert.DeserializeObject<AgreementWorkData>(response);
        }

        public AgreementWorkData GetAgreementWork(AgreementWorkItem agreementWorkItem)
        {
            // The item overload resolves through the item's version guid, so it returns the
            // version the item refers to, not a lookup by the agreement's own guid.
            return this.GetAgreementWorkVer(agreementWorkItem.VersionInfoDTO.Guid);
        }

        public bool EditAgreementWork(AgreementWorkData agreementWorkData, IList<string> fileNames4Del = null, IList<string> fileName2Add = null)
        {
            // Attachments are matched by exact, case-sensitive FileName equality. A null delete or
            // add list counts as empty. For example, old a.pdf and b.pdf with b.pdf deleted and
            // c.pdf added gives a.pdf followed by a newly uploaded c.pdf.
            AgreementWorkEdit editData = AgreementWorkHelper.Data4Edit(agreementWorkData);
            // Вложения: прежние без удаляемых, затем новые загруженные файлы.
            List<Model.AgreementWork.AttachmentList> attac = new List<Model.AgreementWork.AttachmentList>();
            foreach (Model.AgreementWork.AttachmentList attachmentList in agreementWorkData.AttachmentList)
            {
                bool isFound = false;
                foreach (string fileName in fileNames4Del ?? Enumerable.Empty<string>())
                {
                    if (attachmentList.FileName == fileName)
                    { isFound = true; break; }
                }
                if (!isFound)
                    attac.Add(attachmentList);
            }
            foreach (string fileName in fileName2Add ?? Enumerable.Empty<string>())
            {
                // Here the upload status is not examined, so every upload result becomes an
                // attachment. This differs from AddAgreementWork and AddAwPayment.
                Model.FileData.FileData fileData = this.UploadFile(FileContext.agreements, fileName);
                attac.Add(AgreementWorkHelper.AttachmentCreate(fileData));
            }
            // The rebuilt list replaces whatever attachment list Data4Edit put on the edit
            // payload.
            editData.AttachmentList = attac.ToArray();

            string url = httpHelper.GetFullUri(WorkAgreementService.agreementActionResource);
            string headerValue = "/agreements/work/edit/" + editData.Guid + "/info";
            // Returns true whenever DoPut returns without throwing. The reply body is ignored.
            httpHelper.DoPut(url, headerValue, new JsonData(JsonConvert.SerializeObject(editData)));
            return true;
        }

        /// <summary>
        /// Create Agreement Work 
        /// </summary>
        public AgreementWorkData AddAgreementWork(AgreementWorkData agreementWorkData, string[] fileNames)
        {
            string awGuid = "";
            List<Model.FileData.FileData> fileDataList = new List<Model.FileData.FileData>();
            // Uploads whose status is not exactly "OK" are skipped without notice. This comparison
            // is case-sensitive, unlike the one in AddAwPayment. A null fileNames array makes the
            // loop throw.
            foreach (string fileName in fileNames)
            {
                Model.FileData.FileData file = UploadFile(FileContext.agreements, fileName);
                if (file.Status == "OK")
                {
                    fileDataList.Add(file);
                }
            }
            AgreementWorkCreate agreementWorkCreate = AgreementWorkHelper.CreateAgreementWork(agreementWorkData);
            agreementWorkCreate.AttachmentList = AgreementWorkHelper.CreateAttachmentList(fileDataList);
            string url = httpHelper.GetFullUri(WorkAgreementService.agreementActionResource);
            // The raw response text is taken as the new agreement guid.
            awGuid = httpHelper.DoPost(url, "/agreements/work/create", agreementWorkCreate.ToJsonData());
            // After the create call, the existence endpoint is queried. If its raw text does not
            // contain "true", an exception is raised. The created agreement is then reloaded by
            // guid, so the caller gets the server's version rather than the input.
            if (!httpHelper.DoGet(httpHelper.GetFullUri(WorkAgreementService.managementAgreementExistsResource), "/agreements/work/create").Contains("true"))
            {
                throw new Exception("Ошибка во время вставки договора услуг");
            }

            url = httpHelper.GetFullUri("/agreements/api/rest/services/agreements/work/" + awGuid);
            return JsonConvert.DeserializeObject<AgreementWorkData>(httpHelper.DoGet(url, "/agreements/work/create"));
        }

        /// <summary>
        /// Add Agreement Work command
        /// </summary>
        /// example: client.AddAgreementWork(att);
        public string AddAgreementWork(AgreementWorkCreate createData)
        {
            string url = httpHelper.GetFullUri(WorkAgreementService.agreementActionResource);
            string headerValue = "/agreements/work/create";
            // The ToString call returns the same string that DoPost returned: the response text.
            return httpHelper.DoPost(url, headerValue, createData.ToJsonData()).ToString();
        }

        public void EditAgreementWork(AgreementWorkEdit editData)
        {
            string url = httpHelper.GetFullUri(WorkAgreementService.agreementActionResource);
            string headerValue = "/agreements/work/edit/" + editData.Guid + "/info";
            httpHelper.DoPut(url, headerValue, editData.ToJsonData());
        }

        public bool DeleteAgreementWork(string agreementWorkGuid)
        {
            // The removal is sent as a PUT with a null body. The agreement is identified only by
            // the URL, and the method returns true once the call returns.
            string url = httpHelper.GetFullUri(WorkAgreementService.agreementRemoveResource, agreementWorkGuid);
            string headerValue = "/agreements/work";
            httpHelper.DoPut(url, headerValue, null);
            return true;
        }

        public void ApprovalAgreementWork(string guid)
        {
            // Approval also uses a PUT with a null body, with the guid embedded in the URL.
            string url = httpHelper.GetFullUri(WorkAgreementService.approvalResource, guid);
            string headerValue = "/agreements/work";
            httpHelper.DoPut(url, headerValue, null);
        }
        /// <summary>
        /// terminates agreement
        /// </summary>
        /// <param name="guid">Guid of the document to be terminated 
        /// (in this context - Guid of the agreement of providing utility services)</param>
        /// <param name="reason">reason of termination</param>
        public void TerminationAgreementWork(string guid, TerminationReason reason, DateTime termDate)
        {
            // The reason goes out as a nested object built from the TerminationReason fields guid,
            // name and code. Those values are the ones GetNsiContractTerminationReasons returns.
            var ddd1 = new Dictionary<string, object>()
            {
                {"guid", reason.Guid },
                {"name", reason.ContractTerminationReason },
                {"code", reason.Code }
            };

            // The date is sent as day.month.four-digit year with zero padding. The time part is
            // dropped.
            string tdateS = termDate.ToString("dd.MM.yyyy");
            var jd12 = new Dictionary<string, object>
                {
                    {"documentGuid",guid},
                    {"terminationReason",ddd1},
                    { "terminationDate",tdateS}
                };
            string terminationUrl = httpHelper.GetFullUri(WorkAgreementService.terminationResource);
            string headerValue = "/agreements/work";
            JsonData jsonData = new JsonData(JsonConvert.SerializeObject(jd12));
            httpHelper.DoPut(terminationUrl, headerValue, jsonData);
        }
        /// <summary>
        /// аннулирование 
        /// </summary>
        public void AnnulmentAgreementWork(string agreementGuid, string terminationReason)
        {
            // Both arguments are checked before any request is built.
            if (agreementGuid == null)
                throw new ArgumentNullException(nameof(agreementGuid));
            if (terminationReason == null)
                throw new ArgumentNullException(nameof(terminationReason));

            string terminationUrl = httpHelper.GetFullUri(WorkAgreementService.annulWorkAgreementResource);
            string headerValue = "/agreements/work";
            // Unlike termination, annulment sends only a reason name, with no guid, code or date.
            Dictionary<string, object> jd12 = new Dictionary<string, object>
                {
                    {"documentGuid",agreementGuid},
                    { "terminationReason", new Dictionary<string, object> {{ "name", terminationReason } }
                    }
                };
            httpHelper.DoPut(terminationUrl, headerValue, jd12.ToJsonData());
        }

        public string UnassignHouseAgreementWork(AwHouseDeleteRequest deleteData)
        {
            // Returns the raw response to the removal request, which is described entirely by
            // deleteData.
            string url = httpHelper.GetFullUri(WorkHouseService.removalResource);
            string headerValue = "/agreements/work/edit/" + deleteData.AgreementGuid + "/info";
            return httpHelper.DoPut(url, headerValue, deleteData.ToJsonData());
        }

        public void AssignHouseAgreementWork(string Guid, HouseInfo[] houseInfoList)
        {
            string url = httpHelper.GetFullUri(WorkHouseService.addUpdateResource);
            string headerValue = "/agreements/work/edit/" + Guid + "/info";
            // The requested houses are first resolved into House2 to Address pairs for this
            // agreement. AgreementWorkHelper then builds the body from them, and the POST reply is
            // discarded.
            Dictionary<House2, Address> houses = GetHouses4EditAgreementWork(Guid, houseInfoList);
            JsonData data = AgreementWorkHelper.AgreementWorkHouseParam(Guid, houses);
            httpHelper.DoPost(url, headerValue, data);
        }

        /// <summary>
        /// Дома по версии договора услуг
        /// </summary>
        public AgreementWorkHouse GetAgreementWorkHouses(string agreementVersionGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // Pages of houses are merged, and only AwHousesElementList is set on the returned
            // object.
            int page = 1;
            List<AwHousesElement> houseList = new List<AwHousesElement>();
            AwHousesElement[] currentHouseList;
            do
            {
                currentHouseList = GetAgreementWorkHouses(agreementVersionGuid, page, itemsPerPage).AwHousesElementList;
                houseList.AddRange(currentHouseList);
                page++;
            } while (currentHouseList.Count() == itemsPerPage);
            return new AgreementWorkHouse() { AwHousesElementList = houseList.ToArray() };
        }

        /// <summary>
        /// Дома по версии договора услуг порционо
        /// </summary>
        public AgreementWorkHouse GetAgreementWorkHouses(string agreementVersionGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // The version guid is used both in the page path and in the body, so it is checked
            // first.
            if (agreementVersionGuid == null)
                throw new ArgumentNullException(nameof(agreementVersionGuid));

            string url = httpHelper.GetFullUri(WorkHouseService.searchResource, page, itemsPerPage);
            string headerValue = "/agreements/work/edit/" + agreementVersionGuid + "/houses";
            // Every page requests the same ascending order by versionDateTime. The page index and
            // size are sent both in the URL and in the body.
            var sortCriteria = new Dictionary<string, object>
                {
                    { "sortedBy", "versionDateTime" },
                    { "ascending", true }
                };
            JsonData data = new JsonData(JsonConvert.SerializeObject(new Dictionary<string, object>
                {
                    { "agreementVersionGuid", agreementVersionGuid },
                    { "pageIndex", page },
                    { "elementsPerPage", itemsPerPage },
                    { "sortCriteria", sortCriteria }
                }));
            return JsonConvert.DeserializeObject<AgreementWorkHouse>(httpHelper.DoPost(url, headerValue, data));
        }

        public OktmoResult GetNsiOktmo(OktmoRequest requst, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // One page of the OKTMO search. The request object is serialized as the body.
            string url = httpHelper.GetFullUri(ClassifierService.OktmoSearchResource, page, itemsPerPage);
            string headerValue = "/house/request";
            return JsonConvert.DeserializeObject<OktmoResult>(httpHelper.DoPost(url, headerValue, requst.ToJsonData()));
        }

        public OktmoResult GetNsiOktmo(OktmoRequest requst, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            // With two arguments, GetNsiOktmo(request, n) resolves to this paging overload rather
            // than the single-page one, so n is the page size. Only OktmoList is set on the merged
            // result.
            int page = 1;
            List<OktmoItem> oktmoList = new List<OktmoItem>();
            OktmoItem[] currentOktmoList;
            do
            {
                currentOktmoList = GetNsiOktmo(requst, page, itemsPerPage).OktmoList;
                oktmoList.AddRange(currentOktmoList);
                page++;
            } while (currentOktmoList.Count() == itemsPerPage);
            return new OktmoResult() { OktmoList = oktmoList.ToArray() };
        }

        public List<OkeiResult> GetNsiOkeiActual(string rsoAgreementGuid)
        {
            // The actual OKEI units are read in the context of a provider agreement, whose guid
            // forms the page path.
            string url = httpHelper.GetFullUri(ClassifierService.okeiActual);
            string headerValue = "/agreements/provider/edit/" + rsoAgreementGuid + "/info";
            return JsonConvert.DeserializeObject<List<OkeiResult>>(httpHelper.DoGet(url, headerValue));
        }

        public List<OkeiResult> GetNsiOkei()
        {
            // The full OKEI list is read with an empty page path.
            string url = httpHelper.GetFullUri(ClassifierService.OkeiResource);
            string headerValue = "";
            return JsonConvert.DeserializeObject<List<OkeiResult>>(httpHelper.DoGet(url, headerValue));
        }

        public OktmoRegionRoots GetNsiOktmoRegionRoots()
        {
            string url = httpHelper.GetFullUri(ClassifierService.OktmoRegionRootsResource);
            string headerValue = "/public-rate-consumption/list";
            // An empty JSON array is posted as the body.
            object[] emptyRequest = new object[0];
            return JsonConvert.DeserializeObject<OktmoRegionRoots>(httpHelper.DoPost(url, headerValue, emptyRequest.ToJsonData()));
        }

        public ApartmentType[] GetNsiApartmentTypes()
        {
            string url = httpHelper.GetFullUri(NsiApartmentService.ResidentPermiseTypeResource);
            string headerValue = "/apartment";
            // DoGet's text is deserialized directly into an array of apartment types.
            return JsonConvert.DeserializeObject<ApartmentType[]>(httpHelper.DoGet(url, headerValue).ToString());
        }

        public ApartmentCategory[] GetNsiApartmentCategories()
        {
            // The categories call uses the same pattern as the apartment types, with a different
            // resource.
            string url = httpHelper.GetFullUri(NsiApartmentService.CategoriesResource);
            string headerValue = "/apartment";
            return JsonConvert.DeserializeObject<ApartmentCategory[]>(httpHelper.DoGet(url, headerValue).ToString());
        }

        public TerminationReason[] GetNsiContractTerminationReasons()
        {
            // These reasons feed the reason argument of TerminationAgreementWork.
            string url = httpHelper.GetFullUri(NsiContractService.ContractTerminationReasonResource);
            string headerValue = "/agreements/work";
            return JsonConvert.DeserializeObject<TerminationReason[]>(httpHelper.DoGet(url, headerValue));
        }

        public MunicipalServiceOkeiLinkResource GetNsiContractServiceMunicipalLink(string rsoGuid)
        {
            string url = httpHelper.GetFullUri(NsiContractService.FindPaidResourceMunicipalServiceOkeiLinkResource);
            string headerValue = "/agreements/provider/edit/" + rsoGuid + "/info";
            // The filter names the classifier type by its fully qualified DTO class string and
            // requests only current entries. No paging values are sent.
            var request = new Dictionary<string, object>
                {
                    { "nsiType", new Dictionary<string, object>
                        {
                            { "classType", "ru.lanit.hcs.nsi.api.dto.PaidResourceMunicipalServiceOkeiLink" },
                            { "actual", true }
                        }
                    }
                };
            return JsonConvert.DeserializeObject<MunicipalServiceOkeiLinkResource>(httpHelper.DoPost(url, headerValue, request.ToJsonData()));
        }

        public QualityIndexResult GetNsiContractServiceQualityIndexResource(string rsoGuid)
        {
            string url = httpHelper.GetFullUri(NsiContractService.FindPaidResourceQualityIndexResource);
            string headerValue = "/agreements/provider/view/" + rsoGuid + "/info";
            // A single page of up to 10000 entries is requested, and any entries beyond that are
            // not fetched.
            var request = new Dictionary<string, object>
                {
                    { "pageIndex", 1 },
                    { "elementsPerPage", 10000 },
                    { "nsiType", new Dictionary<string, object>
                        {
                            { "classType", "ru.lanit.hcs.nsi.api.dto.PaidResourceQualityIndex" },
                            { "actual", true }
                        }
                    }
                };
            return JsonConvert.DeserializeObject<QualityIndexResult>(httpHelper.DoPost(url, headerValue, request.ToJsonData()));
        }
    }
}
