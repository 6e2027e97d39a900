namespace GisGkhHttp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FenveVik.Logging;
    using GisGkhHttp.Helpers;
    using GisGkhHttp.Helpers.Data;
    using GisGkhHttp.Model;
    using GisGkhHttp.Model.Managment;
    using GisGkhHttp.Model.Managment.Agreement;
    using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
    using GisGkhHttp.Model.FileData;
    using GisGkhHttp.Model.Files.Enums;
    using GisGkhHttp.Model.Payment;
    using GisGkhHttp.Model.Payment.PaymentAcquiring;
    using GisGkhHttp.Resource;
    using GisGkhHttp.Model.Insurance;
    using GisGkhHttp.Model.Payment.PaymentServices;
    using Newtonsoft.Json;
    using GisGkhHttp.Model.Tariff;
    using GisGkhHttp.Model.RateConsumption;
    using FenveVik;
    using GisGkhHttp.Model.Accounts.Enums;
    using GisGkhHttp.Model.Search;

    /// <summary>
    /// Content of GIS GKH methods API references site
    /// </summary>
    public partial class GisService
    {
        /// <summary>
        /// Content of Agreement
        /// 2	Изменение характеристик договора управления МКД	AgreementsRegulationsService.agreementRegulationEdit - редактирование и добавление сведений по договору управления МКД
        /// </summary>
        /// <param name="agreementCreateData"></param>
        /// <returns>Результаты содержат guid договора и время его последнего обновления.</returns>
        public AgreementEditResult AgreementRegulationEdit(AgreementRegulationNew agreementCreateData)
        {
            string url = httpHelper.GetFullUri(AgreementsRegulationsService.regulationResource);
            string caller = "/charter/create/info/";
            return JsonConvert.DeserializeObject<AgreementEditResult>(
                httpHelper.DoPut(url, caller, agreementCreateData.ToJsonData()));
        }



        /// <summary>
        /// Content of Agreement
        /// 3	Выдача проекта договора на подписание 	AgreementsRegulationsService.submitAgreementRegulation
        /// </summary>
        /// <param name="guid">AgreementId</param>
        /// <param name="lastUpdate">last update- мс</param>
        public void AgreementRegulationSubmit(string guid, long lastUpdate)
        {
            string url = httpHelper.GetFullUri(AgreementsRegulationsService.submitResource);
            string caller = "/charter/create/info/";

            // The server expects the document guid together with the last update value in
            // milliseconds, so this value must come from the latest edit result.
            var postParameters = new Dictionary<string, object>() {
                { "documentGuid", guid },
                { "lastUpdate", lastUpdate }
            };

            // The response body is ignored, so a successful submit returns nothing. Errors surface
            // only as exceptions from DoPut.
            httpHelper.DoPut(url, caller, postParameters.ToJsonData());
        }

        /// <summary>
        /// Content of Agreement
        /// 4	Расторжение договора управления МКД	AgreementsRegulationsService.agreementRegulationTermination - Расторгнуть договор
        /// </summary>
        /// <param name="agreementTerminateData"></param>
        /// <returns>Результаты содержат guid договора и время его последнего обновления.</returns>
        public AgreementTerminateResult AgreementRegulationTerminate(AgreementTerminate agreementTerminateData)
        {
            string url = httpHelper.GetFullUri(AgreementsRegulationsService.terminationResource);
            string caller = "/charter/create/info/";
            return JsonConvert.DeserializeObject<AgreementTerminateResult>(
                httpHelper.DoPut(url, caller, agreementTerminateData.ToJsonData()));
        }



        /// <summary>
        /// Аннулирование договора управления МКД
        /// </summary>
        /// <param name="agreementCancelationData"></param>
        /// <returns>Результаты содержат guid договора и время его последнего обновления.</returns>
        public AgreementCancellationResult AgreementRegulationCancelation(AgreementCancellation agreementCancelationData)
        {
            string url = httpHelper.GetFullUri(AgreementsRegulationsService.cancellationResource);
            string caller = "/charter/create/info/";
            return JsonConvert.DeserializeObject<AgreementCancellationResult>(
                httpHelper.DoPut(url, caller, agreementCancelationData.ToJsonData()));

        }

        /// <summary>
        /// Получение списка коммунальных услуг по типу ЛС
        /// Содержит 2 метода:
        /// - определение количества ЛС, назначение оплат по которым отменяется(canceledAccountsCount)
        /// - определение количества ЛС, в которых находится действие отменяемого назначения(accountsInCanceledMunicipalServicesCount)	
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AccountServicesResult GetAccountServiceList(AccountServicesRequest request)
        {
            string url = httpHelper.GetFullUri(BillsService.findAccountServicesWithNsi);
            string caller = "/payment/documents";
            return JsonConvert.DeserializeObject<AccountServicesResult>(
                httpHelper.DoPost(url, caller, request.ToJsonData()));

        }

        /// <summary>
        /// 3.3.20 Поиск информации для выставления начислений потребителям
        /// </summary>
        /// <returns></returns>
        public PaymentBillsResult GetPaymentBills(PaymentBillsRequest request, int page = 1, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            string url = httpHelper.GetFullUri(BillsService.findPaymentInformation, page, itemsPerPage);
            string caller = "/organization/billing-information-list";
            // The body is deserialised as a single page. Paging is left to the caller through page
            // and itemsPerPage.
            return JsonConvert.DeserializeObject<PaymentBillsResult>(
                httpHelper.DoPost(url, caller, request.ToJsonData()).ToString());
        }

        /// <summary>
        /// Content of PaymentDocument (payment/documents/
        /// В Новосибирске платежные документы не выгружаются.. 
        /// Данный метод возвращает только платежные документы для указанного типа и лицевого счета
        /// 
        /// Важно! Для получения вохможных платежек начала октября нужно указывать OrganizationAccountPeriodMonth , OrganizationAccountPeriodYear
        /// в Новосибирске платежки за прошедший месяц имеют период = октябрю.. В жуткий лес мы внедрились.
        /// </summary>
        /// <returns></returns>
        public PaymentDocumentResult GetPaymentDocumentList(int month, int year, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            List<PaymentItem> paymentItems = new List<PaymentItem>();


            // Every AccountType name is queried in turn, so the result concatenates all account
            // types. Page numbering restarts at 1 for each type.
            foreach (string accountType in Enum.GetNames(typeof(AccountType)))
            {
                int page = 1;
                PaymentItem[] loaditems = new PaymentItem[0];
                do
                {
                    // This calls GetPaymentDocumentListB, not the overload below with the same
                    // parameters. Each page goes to the search URL in
                    // ACCOUNTS_WITH_PAYMENT_DOCUMENTS mode, sorted by account number in descending
                    // order.
                    loaditems = GetPaymentDocumentListB(month, year, page, accountType, itemsPerPage).PaymentItems;
                    paymentItems.AddRange(loaditems);
                    page++;
                }
                while (loaditems.Count() == itemsPerPage);
            }

            return new PaymentDocumentResult
            {
                PaymentItems = paymentItems.ToArray()
            };
        }

        /// <summary>
        /// Content of PaymentDocument (payment/documents/
        /// В Новосибирске платежные документы не выгружаются.. 
        /// Данный метод возвращает только платежные документы для указанного типа и лицевого счета
        ///
        /// Важно! Для получения вохможных платежек начала октября нужно указывать OrganizationAccountPeriodMonth , OrganizationAccountPeriodYear
        /// в Новосибирске платежки за прошедший месяц имеют период = октябрю.. В жуткий лес мы внедрились.
        /// </summary>
        /// <returns></returns>
        public PaymentDocumentResult GetPaymentDocumentList(int month, int year, int page, string accountType, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {

            var filterRequest = new PaymentDocumentRequest
            {
                AccountNumber = "",
                AccountType = accountType,
                 SortCriteria = new SortCriteria
                {
                    Asceding = true,
                    SortedBy = "status"
                },
                OrganizationAccountPeriodMonth = month.ToString("D2"),
                OrganizationAccountPeriodYear = year.ToString()
            };

            String url = httpHelper.GetFullUri(BillsService.findAccountPaymentDocuments, page, itemsPerPage);
            String caller = "/payment/documents";

            // The full URL is traced before the request, so the page and page size can be seen in
            // the log even when the call fails.
            _writer?.WriteLine("uri="+url);

            String data = httpHelper.DoPost(url, caller, filterRequest.ToJsonData());
            // The raw response is logged at Debug level before deserialisation, so a body that
            // fails to parse is still recorded.
            OnLog(data, "httptest", LogLevel.Debug, true);

            return JsonConvert.DeserializeObject<PaymentDocumentResult>(data);
        }

        /// <summary>
        /// Метод возвращает /payment/documents (платежные документы), сгрупированные по типам, /
        /// т.к <c>httpHelper.DoPost</c> загружает платежки только по 100 шт.
        /// </summary>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        public IEnumerable<PaymentDocumentResult> GetPaymentDocumentListLazy(int month, int year, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            foreach (string accountType in Enum.GetNames(typeof(AccountType)))
            {
                int page = 1;
                int loadedCount = 0;
                // This counts items across all pages of the current account type and is only used
                // in the summary log line.
                int totalCount = 0;
                // This is an iterator, so nothing is requested until the caller enumerates it.
                // Each full page is fetched only when the previous one has been consumed, and
                // stopping enumeration early stops further requests.
                do
                {
                    var result = GetPaymentDocumentListB(month, year, page, accountType, itemsPerPage);
                    loadedCount = result.PaymentItems.Length;
                    // result.Total is logged as reported by the server. The loop ends on page
                    // size, not on this total.
                    _writer?.WriteLine($"{accountType.ToString()}: Page={page}; items= {result.PaymentItems.Length} total={result.Total}");
                    page++;
                    // Empty pages are never yielded, so a consumer sees only non-empty results.
                    // The last full page of a type is still followed by one empty request.
                    if (loadedCount > 0)
                    {
                        totalCount += loadedCount;
                        yield return result;
                    }
                }
                while (loadedCount == itemsPerPage);

                page = 1;
                _writer?.WriteLine($"Найдено {totalCount} платежек типа {accountType}");

            }
        }

        /// <summary>
        /// Метод возвращает /payment/documents (платежные документы), сгрупированные по типам, /
        /// т.к <c>httpHelper.DoPost</c> загружает платежки только по 100 шт.
        /// </summary>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        public PaymentDocumentResult GetPaymentDocumentListB(AccountType accountType, int month, int year, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            List<PaymentItem> paymentItems = new List<PaymentItem>();

            int page = 1;
            PaymentItem[] loaditems = new PaymentItem[0];
            do
            {
                loaditems = GetPaymentDocumentListB(month, year, page, accountType.ToString(), itemsPerPage).PaymentItems;
                paymentItems.AddRange(loaditems);
                _writer?.WriteLine($"{accountType.ToString()}: Page={page} {loaditems.Length}");
                page++;
            }
            while (loaditems.Count() == itemsPerPage);

            _writer?.WriteLine($"Найдено {paymentItems.Count} платежек типа {accountType}");
            return new PaymentDocumentResult
            {
                PaymentItems = paymentItems.ToArray()
            };
        }

        /// <summary>
        /// Метод возвращает /payment/documents (платежные документы), сгрупированные по типам, /
        /// т.к <c>httpHelper.DoPost</c> загружает платежки только по 100 шт.
        /// новая версия с применением сового url /bills/api/rest/services/bills/account/payment/documents/search;
        /// </summary>
        /// <param name="itemsPerPage"></param>
        public PaymentDocumentResult GetPaymentDocumentListB(int month, int year, int page, string accountType, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            // A page size of zero or less would make the paging loops' termination test
            // meaningless, so it is rejected before any request.
            if (itemsPerPage <= 0)
                throw new ArgumentOutOfRangeException(nameof(itemsPerPage));

            var filterRequest = new PaymentDocumentRequest
            {
                AccountNumber = null,
                AccountType = accountType,            //MANAGEMENT - платежка от УО , PRIVATE - ОМСУ ,SON - до 25 января месяца выбора,
                PaymentDocumentSearchMode = "ACCOUNTS_WITH_PAYMENT_DOCUMENTS", //"ALL_ACCOUNTS" - платежек в ЛС может и не быть
                OrganizationAccountPeriodMonth = month.ToString("D2"),
                OrganizationAccountPeriodYear = year.ToString(),
                SortCriteria = new SortCriteria
                {
                    Asceding = false,
                    SortedBy = "accountNumber"
                }
            };

            // Page and page size are passed as matrix parameters after semicolons in the path, not
            // as a query string. For example, page 2 with 100 per page gives
            // ";page=2;itemsPerPage=100".
            String url = httpHelper.GetFullUri($"/bills/api/rest/services/bills/account/payment/documents/search;page={page};itemsPerPage={itemsPerPage}");
            String caller = "/payment/documents";

            _writer?.WriteLine("uri=" + url);

            String data = httpHelper.DoPost(url, caller, filterRequest.ToJsonData());
            OnLog(data, "httptest", LogLevel.Debug, true);

            return JsonConvert.DeserializeObject<PaymentDocumentResult>(data);
        }

        /// <summary>
        /// Метод возвращает все услуги в платежном документе payment/documents
        /// </summary>
        /// <returns></returns>
        public PaymentDoc GetPaymentDocServices(string guid)
        {
            String url = httpHelper.GetFullUri("/bills/api/rest/services/bills/payment/documents/" + guid);
            // The guid is appended directly to the path, so it must not contain characters that
            // change the path.
            var data = httpHelper.DoGet(url, "/payment/documents");
            OnLog(data, "httptest", LogLevel.Debug, true);
            return JsonConvert.DeserializeObject<PaymentDoc>(data);
        }

        #region acquirings

        /// <summary>
        /// Создаёт Извещение о совершении операции (Получения данных с помощью метода)
        /// </summary>
        /// <param name="acquiringInsert"></param>
        /// <returns></returns>
        public string AcquiringNotificationCreate(AcquiringInsert acquiringInsert)
        {
            var uri = httpHelper.GetFullUri("/bills/api/rest/services/acquiring/notification/creating/manually");
            _writer?.WriteLine("acquiring/notification/creating/manually:");

            // The request body is serialised once for the log and again for the request. Both use
            // the same object, so they match unless ToJsonData varies.
            _writer?.WriteLine(acquiringInsert.ToJsonData().TextData ?? "");
            return httpHelper.DoPost(uri, "/payment/documents", acquiringInsert.ToJsonData());
        }

        /// <summary>
        /// Аquiring Notification
        /// Получение извещений о совершении операции
        /// </summary>
        /// <returns>Результатом метода является список извещений и платежных документов, на соответствующие операции.</returns>
        public AcquiringData GetAcquiringNotification(SearchAquiringNotification searchAquiring, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            int currentPage = 1;
            List<NotificationOfOrderExecution> notificationsList = new List<NotificationOfOrderExecution>();
            List<PaymentDocument> paymentsList = new List<PaymentDocument>();

            try
            {
                int count;
                do
                {
                    AcquiringData data = GetAcquiringNotificationPage(searchAquiring, currentPage, itemsPerPage);
                    notificationsList.AddRange(data.NotificationOfOrderExecution);
                    // Paging is driven only by the number of notifications per page, not by the
                    // number of payment documents.
                    count = data.NotificationOfOrderExecution.Length;

                    #region Добавление документов, которых нет
                    // A page may have no payment documents, or a null array, while still carrying
                    // notifications. Paging still continues on the notification count.
                    if (data.PaymentDocuments != null && data.PaymentDocuments.Length > 0)
                    {
                        foreach (var paymentDocument in data.PaymentDocuments)
                        {
                            // The same payment document can appear on several pages. Only the
                            // first instance is kept, and later instances append their
                            // notification guids to it, so each Guid occurs once in the result.
                            PaymentDocument p = paymentsList.Find((payment => payment.Guid == paymentDocument.Guid));
                            if (p != null)
                            {
                                // A new array is built because p.NotificationOfOrderExecutionGuids
                                // is an array and cannot grow in place.
                                var gg = new List<string>(p.NotificationOfOrderExecutionGuids);
                                gg.AddRange(paymentDocument.NotificationOfOrderExecutionGuids);
                                p.NotificationOfOrderExecutionGuids = gg.ToArray();
                            }
                            else
                            {
                                paymentsList.Add(paymentDocument);
                            }
                        }
                    }
                    #endregion

                    currentPage++;
                } while (itemsPerPage == count);
            }
            catch (Exception ex)
            {
                // A 403 is recognised only by the "(403) Forbidden" substring in the message. It
                // is replaced by a message about missing acknowledgement rights, and all other
                // exceptions propagate unchanged.
                if (ex.Message.Contains("(403) Forbidden"))
                    throw new Exception("Ошибка получения данных. Нет прав доступа к квитированию платежных документов.");
                throw;
            }

            return new AcquiringData()
            {
                NotificationOfOrderExecution = notificationsList.ToArray(),
                PaymentDocuments = paymentsList.ToArray()
            };
        }

        /// <summary>
        /// This is null before GetAcquiringNotificationLazy is first enumerated and reflects only
        /// the most recent enumeration.
        /// </summary>
        public Dictionary<string, List<string>> NotificationToPaymentDic { get { return this._notificationToPaymentDic; } }

        /// <summary>
        /// Аquiring Notification
        /// Получение извещений о совершении операции
        /// </summary>
        /// <returns>Результатом метода является список извещений о совершении операции.</returns>
        public IEnumerable<NotificationOfOrderExecution> GetAcquiringNotificationLazy(SearchAquiringNotification searchAquiring, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            // Because this is an iterator, the reset happens on the first MoveNext, not when the
            // method is called. NotificationToPaymentDic is therefore null until enumeration
            // starts and holds data only for the pages enumerated so far.
            _notificationToPaymentDic = null;
            int page = 1;
            int loadedItems;
            do
            {
                AcquiringData data;
                try
                {
                    data = GetAcquiringNotificationPage(searchAquiring, page, itemsPerPage);
                    loadedItems = data.NotificationOfOrderExecution.Length;
                    // The map is built incrementally from each page's payment documents. It is
                    // complete only after the sequence has been enumerated to the end.
                    _notificationToPaymentDic = AcquiringDataHelper.GetNotificationToPaymentDic(_notificationToPaymentDic, data.PaymentDocuments);
                }
                catch (Exception ex)
                {
                    // A 403 is detected by the exception message text and rethrown with the page
                    // number, so the caller knows how far paging got. Any other error is rethrown
                    // unchanged.
                    if (ex.Message.Contains("(403) Forbidden"))
                        throw new Exception(string.Format("Ошибка получения данных. Нет прав доступа к квитированию платежных документов. Страница {0}", page));
                    throw;
                }

                // Notifications are yielded only after the page, and its payment map update, have
                // both been processed. A failure on a later page surfaces mid-enumeration, after
                // earlier items have already been handed out.
                foreach (var d in data.NotificationOfOrderExecution)
                {
                    yield return d;
                }

                page++;
            } while (itemsPerPage == loadedItems);
        }

        private AcquiringData GetAcquiringNotificationPage(SearchAquiringNotification searchAquiring, int page, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            string url = httpHelper.GetFullUri($"/bills/api/rest/services/acquiring/notification/full;page={page};itemsPerPage={itemsPerPage}");

            var caller = "/payment/receipt";
            var pd = searchAquiring.ToJsonData();
            // The body text is traced before every page request, which helps match a failing page
            // to its filter.
            _writer?.WriteLine(pd.TextData ?? "");

            var data = httpHelper.DoPost(url, caller, pd);

            return JsonConvert.DeserializeObject<AcquiringData>(data);
        }



        /// <summary>
        ///     Метод возвращает услуги переданные в параметр notificationsOfOrderExecutionsGuids
        /// </summary>
        /// <param name="notificationsOfOrderExecutionsGuid"></param>
        /// <param name="paymentDocumentGuids">Платежные документы в предыдущих запросах отправляются нормально с 30 шт. Но в данном сюда можно писать больше</param>
        /// <returns></returns>
        public PaymentReceiptServicesData AcquiringServicesForAnnulment(string notificationsOfOrderExecutionsGuid, string[] paymentDocumentGuids, int itemsPerPage = 20)
        {
            // Unlike other paged methods here, a non-positive page size is silently replaced by 20
            // instead of throwing.
            if (itemsPerPage < 1)
                itemsPerPage = 20;

            List<PaymentDocumentReceiptService2> serviceResults = new List<PaymentDocumentReceiptService2>();
            int page = 1;
            int count;
            double totalSum = 0;
            do
            {
                var data = AcquiringServicesForAnnulmentPage(notificationsOfOrderExecutionsGuid, paymentDocumentGuids, page, itemsPerPage);

                // A null response or an empty Services array counts as zero items and ends the
                // paging.
                if (data != null && data.Services.Length > 0)
                {
                    count = data.Services.Length;
                    serviceResults.AddRange(data.Services);
                    // The total is the sum of each page's TotalPaidSum; pages without a value add
                    // nothing. With no pages of services the total is 0.
                    if (data.TotalPaidSum.HasValue)
                        totalSum += data.TotalPaidSum.Value;
                }
                else
                {
                    count = 0;
                }
                page++;

            } while (count == itemsPerPage);
            return new PaymentReceiptServicesData
            {
                Services = serviceResults.ToArray(),
                TotalPaidSum = totalSum
            };
        }

        private PaymentReceiptServicesData AcquiringServicesForAnnulmentPage(string notificationGuid, string[] paymentDocumentGuids, int page, int itemsPerPage = 20)
        {
            string url = httpHelper.GetFullUri($"/bills/api/rest/services/acquiring/payment/receipt/services/for/annulment;page={page};itemsPerPage={itemsPerPage}");

            var json = new Dictionary<string, object>()
            {
                { "notificationGuid", notificationGuid },
                { "paymentDocumentGuids", paymentDocumentGuids }
            };

            // The body is serialised straight from the dictionary, so the JSON keys are exactly
            // notificationGuid and paymentDocumentGuids.
            var data = new JsonData(JsonConvert.SerializeObject(json));

            _writer?.WriteLine($"AcquiringServicesForAnnulmentPage: page={page} params:\n{data.TextData }");

            return
                JsonConvert.DeserializeObject<PaymentReceiptServicesData>(
                    httpHelper.DoPost(url, "/payment/receipt/cancel-acknowledgment-results", data));
        }

        /// <summary>
        /// Проверяет возможность проставлять квитиривания и возвращает информацию по оплатам, для которых они могут быть проставлены.
        /// </summary>
        /// <param name="paymentDocumentGuids">Guid-ы обрабатываемых документов</param>
        /// <param name="notificationsOfOrderExecutionsGuid">Guid</param>
        /// <returns></returns>
        public AcknowledgePrepareResult AcknowledgePrepare(string[] paymentDocumentGuids, string notificationsOfOrderExecutionsGuid)
        {
            string url = httpHelper.GetFullUri("/bills/api/rest/services/acquiring/notification/acknowledge/prepare");

            // An empty document array or an empty notification guid is rejected with
            // ArgumentException before any request is sent.
            if (paymentDocumentGuids.Length <= 0 || string.IsNullOrEmpty(notificationsOfOrderExecutionsGuid))
                throw new ArgumentException("Нет данных для выполнения AcknowledgePrepare");

            var json = new Dictionary<string, object>()
            {
                { "paymentDocumentGuids", paymentDocumentGuids },
                { "notificationsOfOrderExecutionsGuid", notificationsOfOrderExecutionsGuid }
            };

            var data = new JsonData(JsonConvert.SerializeObject(json));

            _writer?.WriteLine(data.TextData ?? "");

            return JsonConvert.DeserializeObject<AcknowledgePrepareResult>(
                httpHelper.DoPost(url, "/payment/receipt", data));
        }

        /// <summary>
        /// Позволяет создавать квитирования в ряде случаев(подробности смаотрите в описании метода).
        ///  Подтверждает факт получения платежных документов либо сведений о платежах и отсутствии факта ^	поступления оплаты.
        /// </summary>
        /// <returns></returns>
        public string AcknowledgeReceipt(ReceiptsAcknowledgeData receiptsAcknowledgeData)
        {
            string url = httpHelper.GetFullUri("/bills/api/rest/services/acquiring/receipts/acknowledge");
            string caller = "/payment/receipt";
            return httpHelper.DoPost(url, caller, receiptsAcknowledgeData.ToJsonData());

        }

        /// <summary>
        /// Аннулирует квитирование по извещению и набору документов
        /// <p>
        /// ^Запрещается использовать для элементов кода, задающих учетные номера объектов учета и (или) номера платежных документов, слэш, '/',
        /// который является символом-разделителем элементов учетных номеров (f056_v02)
        /// </p>
        /// </summary>
        /// <param name="notificationGuid">Извещение</param>
        /// <param name="paymentDocumentGuids">Массив guid'ов платежных документов</param>
        /// <param name="annulmentReason">Причина аннулирования квитирования</param>
        /// <returns></returns>
        public bool AcquiringAnnulment(string notificationGuid, string[] paymentDocumentGuids, string annulmentReason)
        {
            string url = httpHelper.GetFullUri("/bills/api/rest/services/acquiring/acknowledgement/annulment");
            string caller = "/payment/receipt/cancel-acknowledgment-results";

            var json = new Dictionary<string, object>()
            {
                { "notificationGuid", notificationGuid },
                { "paymentDocumentGuids", paymentDocumentGuids },
                { "annulmentReason", annulmentReason }
            };

            var data = new JsonData(JsonConvert.SerializeObject(json));


            string response = httpHelper.DoPut(url, caller, data);

            // Success is reported only when the server returns an empty body. Any non-empty
            // response yields false.
            return String.IsNullOrEmpty(response);

        }
        #endregion

        #region insurances

        /// <summary>
        /// Предоставляет список продуктов страхования для предъявления
        /// <para>Например: Internet Users does not have required permissions for operation. </para>
        /// <para>The following permissions are missing:</para>
        /// <para>INSURANCE_PRODUCT.INSPECTION.VIEW</para>
        /// </summary>
        /// <returns></returns>
        public InsuranceList GetInsuranceProducts(int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            // Zero or negative page sizes throw here, so the loop below always has a positive size
            // to compare against.
            if (itemsPerPage < 1)
                throw new ArgumentException("GetInsuranceProducts: itemsPerPage должен быть больше 1");

            var me = new List<InsuranceProduct>();
            int page = 1;
            InsuranceList ret;

            try
            {

                do
                {
                    ret = GetInsuranceProductsPage(page, itemsPerPage);
                    me.AddRange(ret.ProductList);
                    page++;
                }
                while (ret.ProductList.Length == itemsPerPage);


            }
            catch (Exception ex)
            {
                // Missing insurance permissions surface as a 403 and are reported with a dedicated
                // message. Other errors are rethrown as they are.
                if (ex.Message.Contains("(403) Forbidden"))
                    throw new Exception("Ошибка получения данных. Нет прав доступа к продуктам страхования.");
                throw;
            }

            return new InsuranceList() { ProductList = me.ToArray() };
        }


        private InsuranceList GetInsuranceProductsPage(int page, int itemsPerPage)
        {
            string url = httpHelper.GetFullUri($"/bills/api/rest/services/bills/insurance/products/search;page={page};itemsPerPage={itemsPerPage}");
            _writer?.WriteLine(url);
            string caller = "/insurance/list";
            // The search is posted with no body, so every product visible to the organisation is
            // returned page by page.
            return JsonConvert.DeserializeObject<InsuranceList>(httpHelper.DoPost(url, caller, null));
        }

        /// <summary>
        /// Добавляет продукт страхования
        /// </summary>
        /// <returns></returns>
        public InsuranceProduct AddInsuranceProduct(string organizationRootGuid, List<string> fileNames)
        {
            // Для загрузки файлов для каждого файла используется метод UploadFile
            string url = httpHelper.GetFullUri("/bills/api/rest/services/bills/insurance/products");
            _writer?.WriteLine(url);
            string caller = "/insurance/list";
            var data = new InsuranceAdd() { OrganizationRootGuid = organizationRootGuid };


            var conditionsList = new List<InsuranceConditionAdd>();

            foreach (var file in fileNames)
            {
                // Files are uploaded one by one before the product is created. If any upload
                // throws, no product is posted, but files uploaded earlier stay uploaded.
                var uploadResult = UploadFile(FileContext.bills, file, null);
                conditionsList.Add(new InsuranceConditionAdd(uploadResult));
            }

            // The order of the conditions follows the order of fileNames.
            data.Conditions = conditionsList.ToArray();

            return JsonConvert.DeserializeObject<InsuranceProduct>(httpHelper.DoPost(url, caller, data.ToJsonData()));
        }

        /// <summary>
        /// Закрытие продукта страхования
        /// </summary>
        /// <returns></returns>
        public InsuranceProduct CloseInsuranceProduct(string guid, DateTime closeDate)
        {
            var dict = new Dictionary<string, object>() {
                { "closeDate", closeDate.ToString("dd.MM.yyyy") },
                { "guid", guid }
            };

            string url = httpHelper.GetFullUri("/bills/api/rest/services/bills/insurance/products/closing");
            _writer?.WriteLine(url);
            string caller = "/insurance/list";
            return JsonConvert.DeserializeObject<InsuranceProduct>(httpHelper.DoPut(url, caller, dict.ToJsonData()));
        }
        #endregion

        #region tariffs

        /// <summary>
        /// Возвращяет список тарифов по коду Октмо. Если Октмо не указан - всё подряд.
        /// </summary>
        public FoundObjects[] GetTariffList(string oktmoCode = null)
        {
            int page = 1;
            int pagesize = 100;
            var ret = new List<FoundObjects>();
            FoundObjectsSearch posData;
            FoundObjects[] iter;
            do
            {
                // The post-increment sends page 1 first and advances the counter for the next
                // pass. "MUNICIPAL_RESOURCES_PAYMENT" fixes the tariff kind being searched.
                posData = new FoundObjectsSearch(oktmoCode, "MUNICIPAL_RESOURCES_PAYMENT", page++, pagesize);
                iter = GetTariffList(posData);
                if (iter != null && iter.Count() > 0)
                {
                    ret.AddRange(iter);
                }
            }
            while (iter != null && iter.Count() == pagesize);

            return ret.ToArray();
        }
        internal FoundObjects[] GetTariffList(FoundObjectsSearch search)
        {
            string url = httpHelper.GetFullUri(TariffService.searchResource);
            string caller = "/public-tariff/communal-resources/search";
            return JsonConvert.DeserializeObject<FoundObjectsResult>(
                httpHelper.DoPost(url, caller, search.ToJsonData()))?.FoundObjectsList;
        }
        #endregion

        #region rateConsumption

        /// <summary>
        /// Возвращяет список нормативов потребления по коду Октмо. Если Октмо не указан - всё подряд.
        /// </summary>
        public RateConsumption[] GetRateConsumptionList(string oktmoCode = null)
        {
            int page = 1;
            int pagesize = 100;
            var ret = new List<RateConsumption>();
            RateConsumptionSearch posData;
            RateConsumption[] iter;
            do
            {
                // A null OKTMO code searches without a territory filter, as the summary states.
                // Pages start at 1 and advance after each request.
                posData = new RateConsumptionSearch(oktmoCode, page++, pagesize);
                iter = GetRateConsumptionList(posData);
                if (iter != null && iter.Count() > 0)
                {
                    ret.AddRange(iter);
                }
            }
            while (iter != null && iter.Count() == pagesize);

            return ret.ToArray();
        }
        internal RateConsumption[] GetRateConsumptionList(RateConsumptionSearch search)
        {
            string url = httpHelper.GetFullUri(RateConsumptionService.searchResource);
            string caller = "/public-rate-consumption/list";
            return JsonConvert.DeserializeObject<RateConsumptionResult>(
                httpHelper.DoPost(url, caller, search.ToJsonData()))?.ResultList;
        }
        #endregion
    }

}
