/*
 * Sends locally stored payments to the state housing site as acquiring notifications, then
 * acknowledges them against payment documents, and also builds and uploads metering device data.
 * Both payment methods share `_paymentDocItems`, the cached list of site payment documents that
 * `FillPaymentDocumentId` refills when the last fill is more than 15 minutes old. Notifications
 * are created first and acknowledged in a later run, because the acknowledgment step only looks up
 * notifications the site already holds. `_writer` gets a detailed trace, while `OnLog` gets
 * user-facing messages. Device import either goes through Excel templates or sends each `DEVICE`
 * row through `ProfileDataHelper`, unfiltered or per house FIAS code.
 */
using DBSetExtension;
using GisGkhHttp.ExcelTemplate;
using GisGkhHttp.ExportData;
using GisGkhHttp.ExportData.FileProcessing;
using GisGkhHttp.Model.MeteringDevices;
using GisGkhHttp.Model.Payment.PaymentAcquiring;
using GisGkhHttp.Model.Ppa;
using HtmlAgilityPack;
using FenveVik.Export;
using FenveVik.Logging;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Payment;
using GisGkhHtml.Model.MeteringDevices;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;
using NotificationOfOrderExecutionStatusesEnum = GisGkhHttp.Model.Payment.PaymentAcquiring.enumNotificationOfOrderExecutionStatuses;

namespace GisGkhHttp
{
    public partial class GisGkhHttpClient
    {
        #region Оплаты AcquiringNotification

        /// <summary>
        /// Выгрузка нотификаций об оплате
        /// </summary>
        public void ImportAcquiringNotifications()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка оплат");

            // In demo or promo mode nothing is sent. Only the limitation message is written.
            if (IsDemoMode || IsPromoMode)
            {
                WriteLimitationLog();
                return;
            }
            try
            {
                // The cached site document list is reused if it was filled within the last 15
                // minutes. For example, a fill at 10:00 is reused by a call at 10:10 but refilled
                // by a call at 10:20.
                if (LastFillPaymentDocumentId < DateTime.Now.AddMinutes(-15))
                {
                    _writer?.WriteLine("Вызываем FillPaymentDocumentId");
                    FillPaymentDocumentId();
                }
                else
                {
                    _writer?.WriteLine("Пропускаем вызова FillPaymentDocumentId");
                }

                _writer?.WriteLine($"Считали с сайта {_paymentDocItems.Count} платежных документов");

                // Each row of `PAYMENTNOTIFICATIONS` is one local payment that may need to be sent
                // to the site.
                var payments = Set.GetRows("PAYMENTNOTIFICATIONS");

                OnLog("Запрашиваем оплаты с сайта");

                var acqDataSearch = SearchAquiringNotification.GetDefault();

                // An inverted stored range falls back to the last three years up to now.
                if (_maxPaymentDate < _minPaymentDate)
                {
                    _maxPaymentDate = DateTime.Now;
                    _minPaymentDate = DateTime.Now.AddYears(-3);
                }

                // The site search window is widened beyond the stored range. For min 2023-01-10
                // and max 2023-06-30, the window becomes 2023-01-09 to 2023-09-30.
                acqDataSearch.DateMax = _maxPaymentDate.AddMonths(3);
                acqDataSearch.DateMin = _minPaymentDate.AddDays(-1);

                // Запрос на сайт 
                _acquiringDataExisting = Service.GetAcquiringNotification(acqDataSearch, 100);

                // The site list is fetched once before this loop, and notifications created inside
                // the loop are not added to it.
                foreach (var paymentNotification in payments)
                {
                    var paymentDocNumber = Convert.ToString(paymentNotification["PAYMENTDOC_NUMBER"]);
                    var noteId = Convert.ToInt64(paymentNotification["PAYMENTNOTIFICATION_ID"]);
                    var noteIdUniq = Convert.ToString(paymentNotification["PAYMENTNOTIFICA_NOTIFORDUNIQID"]);

                    // A unique id of a single character is treated as absent. For example, "7"
                    // goes on to be sent, while "AB12" is skipped as already registered.
                    if (!string.IsNullOrEmpty(noteIdUniq) && noteIdUniq.Length > 1)
                    {
                        _writer?.WriteLine(
                            $"оплата:#{noteId}; {paymentDocNumber};  Уникальный номер платежа = {noteIdUniq} => пропускаем");
                        continue;
                    }

                    var noteSum = Convert.ToDouble(paymentNotification["PAYMENTNOTIFICATION_SUMM"]);
                    var noteDate = Convert.ToDateTime(paymentNotification["PAYMENTNOTIFICATION_DATE"]);
                    var noteAccNum = Convert.ToString(paymentNotification["PAYMENTNOTIFICA_ACCOUNTNUMBER"]);

                    _writer?.WriteLine(
                        $"Оплата {paymentDocNumber} - {noteId} сумма={noteSum} дата={noteDate} ЛС={noteAccNum}");

                    // A row counts as already on the site when `ExistNotification` finds a site
                    // notification with the same account, date and nearly the same sum.
                    if (ExistNotification(paymentNotification, _acquiringDataExisting.NotificationOfOrderExecution))
                    {
                        // Данная нотификация уже есть на сайте
                        continue;
                    }

                    // paymentId stays an empty string unless the branch below assigns it, and that
                    // branch runs only when the document number is present.
                    var paymentId = "";
                    // When a document number is present, it must resolve to a `PAYMENTDOC` row
                    // with a non-empty site document id. Otherwise the row is logged and skipped.
                    if (!string.IsNullOrEmpty(paymentDocNumber))
                    {
                        var doc = Set.GetRow("PAYMENTDOC", "PAYMENTDOC_NUMBER", paymentDocNumber);
                        if (doc == null)
                        {
                            OnLog(
                                $"Ошибка: Для нотификации (оплаты) {noteId} на сумму {noteSum} не найден платжный документ {paymentDocNumber}");
                            continue;
                        }

                        paymentId = Convert.ToString(doc["PAYMENTDOC_DOCUMENTID"]);
                        if (string.IsNullOrEmpty(paymentId))
                        {
                            OnLog(
                                $"Ошибка: Для нотификации {noteId} на сумму {noteSum} платежный документ {paymentDocNumber} не содержит идентификатор платежного документа (возможно платежные документы не внесены на сайт)");
                            continue;
                        }
                    }

                    // The direct `(int)` and `(DateTime?)` casts throw if a column holds another
                    // type. Because the try block wraps the whole loop, that exception ends the
                    // run and later rows are not processed.
                    var note = new AcquiringInsert
                    {
                        PaymentDocumentId = paymentId,
                        Sum = noteSum,
                        PaymentPeriodMonth = (int)paymentNotification["PAYMENTNOTIFICATION_MONTH"],
                        PaymentPeriod = (int)paymentNotification["PAYMENTNOTIFICATION_YEAR"],
                        PaymentDate = (DateTime?)paymentNotification["PAYMENTNOTIFICATION_DATE"]
                    };

                    // The returned id is only written to the trace.
                    var pduid = Service.AcquiringNotificationCreate(note);

                    // The site GUID is looked up by document number only for the trace. If there
                    // is no match it prints as empty.
                    var paymentid = _paymentDocItems.FirstOrDefault(payment => payment.PaymentDocumentNumber == paymentDocNumber)?.Guid;
                    _writer?.WriteLine("На платежкe " + paymentDocNumber + "; guid Payment=" + paymentid + "; ИД=" + paymentId +" внесена нотификация " + pduid);
                }
            }
            catch (System.Exception ex)
            {
                // Failures are reported in the log and are not rethrown, so callers see a normal
                // return.
                OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false, LogLevel.Info);
                OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
            }
        }

        /// <summary>
        /// Returns true only when the notification's sum, date and account number are all present
        /// and some site notification matches all three. Sums match when they differ by less than
        /// 0.02, so 100.00 matches 100.015 but not 100.03. The date must be exactly equal, and the
        /// account number must be exactly equal as a string. `acqList` must not be null, since
        /// `FirstOrDefault` is called on it.
        /// </summary>
        public bool ExistNotification(DBRow paymentNotification, NotificationOfOrderExecution[] acqList)
        {
            var result = false;
            var noteSum = (double?)paymentNotification["PAYMENTNOTIFICATION_SUMM"];
            var noteDate = (DateTime?)paymentNotification["PAYMENTNOTIFICATION_DATE"];
            var noteAccNum = (string)paymentNotification["PAYMENTNOTIFICA_ACCOUNTNUMBER"];

            if (noteSum != null && noteDate != null && !string.IsNullOrEmpty(noteAccNum))
            {
                var res = acqList.FirstOrDefault(x => x.Sum != null &&
                                                      Math.Abs((double)x.Sum - (double)noteSum) < 0.02 &&
                                                      x.PaymentDate == noteDate && x.AccountNumber == noteAccNum);
                if (res != null)
                {
                    result = true;
                }
            }

            return result;
        }

        #endregion

        #region Квитирование

        /// <summary>
        /// Работа по квитированию платежей
        /// </summary>
        public void ImportAcquiringAcknowledge()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка Квитирований");
            // The same demo and promo gate as for notifications: nothing is sent.
            if (IsDemoMode || IsPromoMode)
            {
                WriteLimitationLog();
                return;
            }
            try
            {
                OnLog(string.Empty, false);
                OnLog("Выгрузка квитирований (оплаты должны быть внесены!)");

                // The same 15-minute reuse rule for the cached site documents as in
                // `ImportAcquiringNotifications`.
                if (LastFillPaymentDocumentId < DateTime.Now.AddMinutes(-15))
                {
                    _writer?.WriteLine("Вызываем FillPaymentDocumentId");
                    OnLog("Заполняем индентификаторы ЖКУ в ЛС");
                    FillPaymentDocumentId();
                }
                else
                {
                    _writer?.WriteLine("Пропускаем вызов FillPaymentDocumentId");
                }

                _writer?.WriteLine($"Считали с сайта {_paymentDocItems.Count} платежных документов");
                // Идея:
                // Заранее получаем данные по платежным документам
                // Запрашиваем нотификации
                // Для каждого платежного документа в нотификации:
                // Запрос
                // ID для Aknowledge = AcknowldgePrepare(noteGuid, paymentDoc.GUID_SITE)
                // Далее по ID, заполняем данные нотификации из базы, остальные услуги дополняем нулями
                // Запрос Aknowledge

                int paymonth;
                // The earliest month and the earliest year are taken independently over all cached
                // documents, so together they may not belong to one document. With documents
                // 2023-11 and 2024-02 the start is 2023-02-01.
                int payyear;
                // With no cached documents, or none with a month, `Min` gives null and the start
                // falls back to two months before today.
                var paymentDocument = _paymentDocItems.Min(payment => payment.Month) ?? DateTime.Today.AddMonths(-2).Month;
                paymonth = paymentDocument;

                payyear = _paymentDocItems.Min(payment => payment.Year) ?? DateTime.Today.AddMonths(-2).Year;

                var minPayDate = new DateTime(payyear, paymonth, 1);
                // The end is built the same way from the largest month and year, falling back to
                // today. With documents 2023-11 and 2024-02 it is 2024-11-01.
                var monthMax = _paymentDocItems.Max(payment => payment.Month) ?? DateTime.Today.Month;
                var yearMax = _paymentDocItems.Max(payment => payment.Year) ?? DateTime.Today.Year;
                var maxPayDate = new DateTime(yearMax, monthMax, 1);
                // Two months are added because the site searches by period. For example,
                // 2024-11-01 becomes 2025-01-01.
                maxPayDate = maxPayDate.AddMonths(2); // сайт по периодам!!! 

                var acqDataSearch = SearchAquiringNotification.GetDefault();
                // Site notifications are matched on their payment date within the window.
                acqDataSearch.NotificationOfOrderExecutionDateMatch = NotificationOfOrderExecutionDateMatchEnum.PAYMENT;
                acqDataSearch.DateMin = minPayDate;
                acqDataSearch.DateMax = maxPayDate;
                var acqs = Service.GetAcquiringNotification(acqDataSearch, 100);
                acqs.GetNotificationToPaymentDic();

                // Выполняем квитирование платежных документов
                var payments = Set.GetRows("PAYMENTNOTIFICATIONS");

                // For each local payment, the site notification with the same document number is
                // either acknowledged directly or has its acknowledgment annulled and then
                // re-entered.
                foreach (var paymentNotification in payments)
                {
                    // Unlike the notification step, these columns are read with direct casts. A
                    // conversion failure stops the whole loop through the outer catch.
                    var paymentDocNumber = (string)paymentNotification["PAYMENTDOC_NUMBER"];
                    var noteId = (long)paymentNotification["PAYMENTNOTIFICATION_ID"];
                    var noteSum = (double)paymentNotification["PAYMENTNOTIFICATION_SUMM"];

                    _writer?.WriteLine($"Оплата {paymentDocNumber} - {noteId} сумма={noteSum}");

                    // Acknowledgment needs the document number to find the site notification, so
                    // rows without one are skipped.
                    if (string.IsNullOrEmpty(paymentDocNumber))
                    {
                        OnLog(
                            $"Ошибка: Для нотификации {noteId} на сумму {noteSum} не присвоен номер платежного документа");
                        continue;
                    }


                    // Данные про форматирование нотификации, вычитываем ее еще раз (чтобы узнать статус)
                    var notification = acqs.NotificationOfOrderExecution.FirstOrDefault(notif =>
                        notif.PaymentDocumentNumber == paymentDocNumber);
                    // Only the first site notification with this document number is used. If the
                    // site has none, the payment is skipped.
                    if (notification == null)
                    {
                        OnLog($"Ошибка при внесении нотификации для платежки {paymentDocNumber}: сайт не нашел оплаты (нотификации) для данной платежки; квитирование не будет внесено", false);
                        _writer?.WriteLine($"Ошибка при внесении нотификации для платежки {paymentDocNumber}: сайт не нашел оплаты (нотификации) для данной платежки; квитирование не будет внесено");
                        continue;
                    }

                    // A notification with NEW status has no acknowledgment yet, so it is
                    // acknowledged directly.
                    if (notification.Status == NotificationOfOrderExecutionStatusesEnum.NEW)
                    {
                        InsertNotificationAcknowledge(paymentDocNumber, notification, noteId);
                        continue;
                    }

                    // Прочие статусы: аннулируем квитирование и вносим заново
                    var doc = _paymentDocItems
                        .FirstOrDefault(payment => payment.PaymentDocumentNumber == paymentDocNumber);

                    // doc is null when no site document has this number, and then only this
                    // payment is skipped.
                    if (doc == null)
                    {
                        OnLog($"Ошибка: для платежки {paymentDocNumber} не найден платежный документ на сайте; квитирование не будет внесено", false);
                        continue;
                    }

                    // For any other status, the existing acknowledgment for this document is
                    // annulled with a fixed reason text and then rebuilt from the database. Each
                    // run therefore replaces what the site holds with the current local values.
                    Service.AcquiringAnnulment(notification.Guid, new[] { doc.Guid }, "Необходимо изменить квитирование");
                    InsertNotificationAcknowledge(paymentDocNumber, notification, noteId);
                }
            }
            catch (System.Exception ex)
            {
                OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false, LogLevel.Info);
                OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
            }
        }

        /// <summary>
        /// Builds and sends one acknowledgment. `AcknowledgePrepare` returns the services on the
        /// document that can be acknowledged. Each `ACKNOWLEDGMENT` row for the notification sets
        /// the paid sum of the service with the same name, and every service with no row is sent
        /// with 0. For example, if the site offers heating, water and power and the database has
        /// heating 500 and water 200, the result is heating 500, water 200, power 0. If `GetRows`
        /// returns null, the list stays empty and is still sent.
        /// </summary>
        private void InsertNotificationAcknowledge(string paymentDocNumber,
            NotificationOfOrderExecution notification,
            long noteId)
        {
            // When no site document with this number exists, the payment is logged and skipped.
            var paymentDocItem = _paymentDocItems.FirstOrDefault(payment => payment.PaymentDocumentNumber == paymentDocNumber);
            if (paymentDocItem == null)
            {
                OnLog($"Ошибка: для платежки {paymentDocNumber} не найден платежный документ на сайте; квитирование не будет внесено", false);
                return;
            }

            // The site GUID of the payment document is what `AcknowledgePrepare` needs.
            var paymentDocGuid = paymentDocItem.Guid;

            // Получаем данные по нужным записям
            var prepareResult = Service.AcknowledgePrepare(new[] { paymentDocGuid }, notification.Guid);

            // В результате имеем услуги, которые можно квитировать
            var receiptsForAck = new List<PaymentDocumentReceiptService>(prepareResult.PaymentDocumentReceiptServices);
            // `acklist` gathers the services actually sent. Matched and zero-filled services are
            // moved here from `receiptsForAck`.
            var acklist = new List<PaymentDocumentReceiptService>();

            // Only acknowledgment rows of this local notification are used.
            var notificationAcks = Set.GetRows("ACKNOWLEDGMENT", new object[] { "PAYMENTNOTIFICATION_ID", noteId });
            if (notificationAcks != null)
            {
                foreach (DBRow note in notificationAcks)
                {
                    var serviceName = (string)note["ACKNOWLEDGMENT_SERVICENAME"];

                    // Service names are compared as exact, case-sensitive strings, and the first
                    // match is taken.
                    var docport = receiptsForAck.Find(rs => rs.ServiceName == serviceName);
                    if (docport != null)
                    {
                        // The paid sum is written into the object from the prepare result, which
                        // is then reused in the request.
                        docport.PaidSum = (double)note["ACKNOWLEDGMENT_SUMM"];
                        acklist.Add(docport);
                        // Removing the matched service means a second row with the same service
                        // name finds no match and is logged as an error.
                        receiptsForAck.Remove(docport);

                    }
                    else
                    {
                        // В результирующий список не попало
                        OnLog($"Ошибка при внесении нотификации для платежки {paymentDocNumber}: сайт не выдал Guid для услуги {serviceName}; квитирование не будет внесено", false);
                        // A database service the site did not offer is logged, and the rest of the
                        // acknowledgment still goes ahead without it.
                        _writer?.WriteLine($"Ошибка при внесении нотификации для платежки {paymentDocNumber}: сайт не выдал Guid для услуги {serviceName}");
                    }
                }

                // Разница между нотификацией и услугами – это услуги, по которым нет квитирования (записываем по ним 0)
                foreach (var remaindDocport in receiptsForAck)
                {
                    // Services with no local acknowledgment row are sent with a paid sum of zero.
                    remaindDocport.PaidSum = 0;
                    acklist.Add(remaindDocport);
                }
            }

            // Данные для квитирования
            var ackData = new ReceiptsAcknowledgeData(notification, new AcknowledgePrepareResult{PaymentDocumentReceiptServices = acklist.ToArray()});
            // The full request is serialized into the trace, and the site's answer below is only
            // traced as well.
            _writer?.WriteLine("Данные для квитирования:\n " + Newtonsoft.Json.JsonConvert.SerializeObject(ackData));
            var result = Service.AcknowledgeReceipt(ackData);
            _writer?.WriteLine("Результат внесения квитирования: " + result);
        }

        #endregion

        /// <summary>
        ///     Получить  список ФИАСов домов- фильтрация для демо версии.
        /// </summary>
        public List<string> GetDeviceFilterList()
        {
            // Reads `DeviceFiasFilter.txt` from the current working directory. Returns null, not
            // an empty list, when the file is missing or has no valid lines.
            var result = new List<string>();
            var currentDir = Directory.GetCurrentDirectory();
            var filter = "DeviceFiasFilter.txt";
            var filtrPath = Path.Combine(currentDir, filter);

            if (File.Exists(filtrPath))
            {
                OnLog("Найден фильтр.");
                var linescount = 0;
                var file = new StreamReader(filtrPath);
                string curline;
                while ((curline = file.ReadLine()) != null)
                {
                    curline = curline.Trim();
                    // Only lines that parse as a GUID after trimming are kept, as their trimmed
                    // text. Other lines are ignored silently, and duplicates are kept.
                    if (Guid.TryParse(curline, out var guid))
                    {
                        result.Add(curline);
                        linescount += 1;
                    }
                }

                file.Close();
                if (linescount > 0)
                {
                    OnLog($"Найдено {linescount} записей:");
                    // Each found FIAS code is echoed to the log.
                    result.ForEach(p =>
                        OnLog(p + Environment.NewLine));
                    return result;
                }
                else
                {
                    OnLog(@"В файле отсутсвуют ФИАСы. Фильтрация не будет выполнена.");
                    return null;
                }
            }

            return null;
        }

        public List<DateTime> GetListdateExistingMetering()
        {
            // Returns one date per distinct month and year in `DEVICEMETERING`, keeping the first
            // date met in that month. For 2024-03-05, 2024-03-20 and 2024-04-01 the result is
            // 2024-03-05 and 2024-04-01.
            var listData = new List<DateTime>();

            // The null check applies to the unfiltered query. An empty list is returned when there
            // is no table data.
            var rows = Set.GetRows("DEVICEMETERING");
            if (rows == null)
            {
                return listData;
            }

            // In demo mode the readings are limited to the first house in `FiasHouseList`.
            if (IsDemoMode)
            {
                rows = Set.GetRows("DEVICEMETERING", "DEVICE_FIAS", FiasHouseList.FirstOrDefault());
            }

            OnLog($"Данных по показаниям в БД:{rows.Count}", true, LogLevel.Debug);

            foreach (DBRow row in rows)
            {
                var value = row["DEVICEMETERING_DATE"];
                // Values that are not `DateTime`, such as empty database values, are skipped.
                if (value is DateTime dateMetring)
                {
                    if (listData.Any(x => x.Month == dateMetring.Month && x.Year == dateMetring.Year) == false)
                    {
                        listData.Add(dateMetring);
                    }
                }
            }

            return listData;
        }

        /// <summary>
        /// Builds the Excel template of individual or house-wide device readings from
        /// `existDeviceRes` and the data set, then uploads every file the template produced.
        /// Returns the site's first response per file. The final import result is only visible on
        /// the site, so callers get an in-progress status.
        /// </summary>
        public List<FileProcessingData> ImportDeviceResByType(List<DeviceResExportData> existDeviceRes,
            DeviceResExcelTemplateType type)
        {
            // Any type other than `Individual` is treated as house-wide: it gets the house-wide
            // title, template file and import operation.
            var title = type == DeviceResExcelTemplateType.Individual ? "индивидуальных" : "общедомовых";
            var fileName = type == DeviceResExcelTemplateType.Individual
                ? DeviceResPUImportExcelTemplate
                : DeviceResODPUImportExcelTemplate;
            // The template file is looked up under `_testpath`.
            var template = new DeviceResExcelTemplate(existDeviceRes, type, Path.Combine(_testpath, fileName));
            template.Writer = _writer;
            template.Client = this;

            // `Prepare`, `Add` and `FillTemplate` are called in this order. `OutFileNames` is read
            // only after they run, since it lists the saved files.
            template.Prepare();
            template.Add(Set);
            template.FillTemplate();

            // The word changes to plural when the template was split into several files.
            var fileWord = template.OutFileNames.Count > 1 ? "файлах" : "файле";
            OnLog($"        Формирование шаблона 'Показания {title} приборов учета' завершено, сохранен в {fileWord}:");
            template.OutFileNames.ForEach(x => OnLog($"{x}"));

            OnLog("Этап 3. Загрузка шаблона на сайт");
            var result = new List<FileProcessingData>();
            foreach (var outFileName in template.OutFileNames)
            {
                // Individual readings use the update operation, and house-wide readings use the
                // create operation.
                var importType = type == DeviceResExcelTemplateType.Individual
                    ? DeviceImportOperationType.UpdatingDeviceReadings
                    : DeviceImportOperationType.CreatingODPUReadings;

                var fileId = Service.ImportDeviceDataTemlate(outFileName, importType);
                OnLog("Импорт сведений ПУ из файла \"" + outFileName + "\" начата, текущий результат:" +
                      fileId.Status);
                // An error type is shown only when it is longer than one character. A null error
                // type is skipped through `?.`.
                if (fileId.ErrorType?.Length > 1)
                {
                    OnLog(" Сайт выдал код ошибки:" + fileId.ErrorType);
                }

                // Each file's response is returned even when the site reported an error type.
                result.Add(fileId);

                OnLog($"Результат импорта данных из файла \"{outFileName}\" можно узнать на сайте ГИС ЖКХ");
            }

            return result;
        }

        #region Выгрузка STEP 3 DEVICES

        public void ImportDevices()
        {
            // `Settings.DeviceByExcel` decides whether devices go by Excel template upload or one
            // HTTP call per device.
            if (Settings.DeviceByExcel)
            {
                ImportDevicesByExcel();
            }
            else
            {
                ImportDevicesHttp();
            }
        }

        public void ImportDevicesHttp()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка Приборов учета");

            // Both helpers are built once per run from the current user's INN and shared by every
            // device below.
            var structs = new GisGkhFilePathHelper(CurrentUser.Inn);
            var profileHelper = new ProfileDataHelper(this, structs);

            // Если нет конкретных домов, выводим все (иначе фильтруем по ФИАС в запросе)
            // Для DemoMode - в  FiasHouseList - только первый дом, ищем по нему

            #region Source

            if (FiasHouseList == null || FiasHouseList?.Count == 0)
            {
                // Without a house filter, the house list and the site device list are fetched once
                // and reused for every device.
                var hList = GetHouseList();
                var metinglist = GetDeviceListClient();

                var devices = Set.GetRows("DEVICE");
                if (IsDemoMode)
                {
                    devices = Set.GetRows("DEVICE", "DEVICE_FIAS", FiasHouseList.FirstOrDefault());
                }

                var index = 1;

                // Each device is imported in its own try block, so one failing device is logged
                // and the rest still go on. The error and device data from `ImportDevice` are
                // passed on to `TrySyncDeviceStatus`.
                foreach (DBRow device in devices)
                {
                    try
                    {
                        OnLog(string.Empty, false);
                        // `index` is the 1-based position shown in the progress line, for example
                        // "(3/40)".
                        OnLog(string.Format($"({index++}/{devices.Count}) Выгрузка \"Прибор учета\""), true);
                        profileHelper.ImportDevice(device, hList, metinglist.Items, out var error, out var dataDevice);

                        profileHelper.TrySyncDeviceStatus(dataDevice, error);
                    }
                    catch (System.Exception ex)
                    {
                        OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                        OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                    }
                }
            }
            else
            {
                // With a filter, each FIAS code is handled separately, and site lists are
                // requested only for that house.
                foreach (var fias in FiasHouseList)
                {
                    OnLog(string.Empty, false);
                    OnLog(string.Format($"(" + fias + ") \"Приборы учета\"" + $" - Начало выгрузки..."), true);

                    var devices = Set.GetRows("DEVICE", "DEVICE_FIAS", fias);

                    OnLog(string.Format($"(" + fias + ") \"Приборы учета\"" + $" - Найдено {devices.Count} записей."),
                        true);
                    // A house with no local devices is skipped before any site request.
                    if (devices.Count == 0)
                    {
                        continue;
                    }

                    // The address chain for the FIAS code scopes both the house list and the site
                    // device list to this house. These three calls are outside the per-device try
                    // block, so an exception from them leaves the method.
                    HouseCustomSearchRequest search = Service.GetAddressChainHouseCustom(fias);
                    var hList = Service.GetHouseListCustom(search);
                    MeteringDeviceSearchResult metinglist = Service.GetDeviceList(search);

                    var index = 1;

                    foreach (DBRow device in devices)
                    {
                        try
                        {
                            OnLog(string.Empty, false);
                            OnLog(string.Format($"({index++}/{devices.Count}) Выгрузка \"Прибор учета\""), true);
                            // The same per-device import and status sync as in the unfiltered
                            // branch, using this house's site lists.
                            profileHelper.ImportDevice(device, hList, metinglist.Items, out var error, out var dataDevice);

                            profileHelper.TrySyncDeviceStatus(dataDevice, error);
                        }
                        catch (System.Exception ex)
                        {
                            OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                            OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false,
                                LogLevel.Debug);
                        }
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
