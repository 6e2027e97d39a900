/*
 * Synchronises local database tables (through `Set`) with data from the GIS ZhKKh service and
 * Excel sheets, and drives the account, protocol and payment-document exports. `ImportPayments` is
 * the main pipeline. It builds `DocumentImportDTOList` from PAYMENTDOC rows, runs `GetEls` and
 * then `FillPaymentDocumentId`, downloads the payment template, fills it and, when
 * `Settings.NoExcelFile` is set, uploads each output file. `FillAccountServiceId` and
 * `FillPaymentDocumentId` both take the current `DocumentImportDTOList` and replace it with a new
 * list of the entries they processed, so the order in which they run decides what reaches the
 * template. Changed rows are queued with `Set.AddRows` and written by a single `Set.Save` at the
 * end.
 */
using DBSetExtension;
using GisGkhHttp.Data.Document;
using GisGkhHttp.ExcelTemplate;
using GisGkhHttp.ExportData;
using GisGkhHttp.ExportData.FileProcessing;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.Document;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Payment;
using GisGkhHttp.Model.Ppa;
using GisGkhHtml.Model.MeteringDevices;
using FenveVik.Controls.Enums;
using FenveVik.Excel;
using FenveVik.Export;
using FenveVik.Helpers;
using FenveVik.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GisGkhHttp {
    public partial class GisGkhHttpClient {
        /// <summary>
        /// Links each ACCOUNTDATAHOME row to a GIS object UID by matching its account's FIAS house
        /// GUID and, when present, its premise and room numbers against `houseExportDatas`. Also
        /// copies the formatted address into the ACCOUNTDATA row. Returns how many home rows were
        /// matched; rows that fail any step are skipped unchanged.
        /// </summary>
        public int FillAccountHomeUid(List<HouseExportData> houseExportDatas) {
            var collectionAccountHome = Set.GetRows("ACCOUNTDATAHOME", null, null);
            var num = 0;
            foreach (var rowAccountHome in collectionAccountHome) {
                var accountId = (long)rowAccountHome["ACCOUNTDATA_ID"];
                // A home row whose account no longer exists, or whose account has no FIAS GUID,
                // cannot be matched and is skipped.
                var rowAccount = Set.GetRow("ACCOUNTDATA", "ACCOUNTDATA_ID", accountId);
                if (rowAccount == null) {
                    continue;
                }

                var fiasDatabase = Convert.ToString(rowAccount["ACCOUNTDATA_FIAS"]);
                if (string.IsNullOrEmpty(fiasDatabase)) {
                    continue;
                }

                var houseExportDatasForFias = houseExportDatas.Where((houseExportData) => {
                    return (houseExportData.FiasHouseGuid == fiasDatabase);
                }).ToList();
                if (houseExportDatasForFias.Count < 1) {
                    continue;
                }

                var premisNum = rowAccountHome["ACCOUNTDATAHOME_PREMISENUM"] as string;
                var roomNum = rowAccountHome["ACCOUNTDATAHOME_ROOMNUM"] as string;
                // An empty premise or room number does not narrow the candidates at all, so a row
                // with neither keeps every export entry of the house.
                if (!string.IsNullOrEmpty(premisNum)) {
                    houseExportDatasForFias = houseExportDatasForFias.Where((houseExportDataP) => {
                        return houseExportDataP.FlatNumber == premisNum
                        || houseExportDataP.NonResidentialFlatNumber == premisNum;
                    }).ToList();
                }

                if (!string.IsNullOrEmpty(roomNum)) {
                    houseExportDatasForFias = houseExportDatasForFias.Where((houseExportDataR) => {
                        return houseExportDataR.RoomNumber == roomNum;
                    }).ToList();
                }

                if (houseExportDatasForFias.Count <= 0) {
                    continue;
                }

                // Only entries that carry a house UID are usable, even when the apartment or room
                // UID is what gets stored.
                var houseExportData2 = houseExportDatasForFias.FirstOrDefault(x => x.HouseUid != null);
                if (houseExportData2 == null) {
                    continue;
                }

                // The assignments run in order, so the most specific one wins. With premise "12"
                // and room "2", the candidates are narrowed to flat or non-residential number 12
                // and room 2, and `RoomUid` overwrites the `ApartmentUid` written just before it.
                if (string.IsNullOrEmpty(premisNum) && string.IsNullOrEmpty(roomNum)) {
                    rowAccountHome["ACCOUNTDATAHOME_UID"] = houseExportData2.HouseUid;
                }

                if (!string.IsNullOrEmpty(premisNum)) {
                    rowAccountHome["ACCOUNTDATAHOME_UID"] = houseExportData2.ApartmentUid;
                }

                if (!string.IsNullOrEmpty(roomNum)) {
                    rowAccountHome["ACCOUNTDATAHOME_UID"] = houseExportData2.RoomUid;
                }

                rowAccount["ACCOUNTDATA_ADDRESS"] = houseExportData2.FormattedAddress;
                num++;
                Set.AddRows(rowAccountHome, true);
                Set.AddRows(rowAccount, true);
            }

            // Saves even when no row matched.
            Set.Save();
            return num;
        }

        /// <summary>
        /// Copies the service identifier from the ELS export sheet onto matching DTOs and
        /// PAYMENTDOC rows for one account type. When the sheet is missing, only a log line is
        /// written and `DocumentImportDTOList` is left as it was.
        /// </summary>
        public void FillAccountServiceId(ExcelInteropWorkerX elsWorkerX, AccountType accountType) {
            var excelInteropWorkerSheet = elsWorkerX?["Шаблон экспорта ЕЛС"];
            if (excelInteropWorkerSheet == null) {
                OnLog("Страница \"Шаблон экспорта ЕЛС\" НЕ найдена!");
            } else {
                OnLog($"Страница \"Шаблон экспорта ЕЛС\" найдена, строк: {excelInteropWorkerSheet.RowsCount}");
                var num = 0;
                // Swaps out the DTO list: afterwards it holds only DTOs whose account number and
                // type matched a sheet row. A DTO matched by several sheet rows is added once per
                // match.
                var documentImportDTOList = DocumentImportDTOList;
                DocumentImportDTOList = new List<DocumentImportDTO>();
                excelInteropWorkerSheet.RowIndex = 1;
                while (excelInteropWorkerSheet.RowIndex <= excelInteropWorkerSheet.RowsCount) {
                    try {
                        var accountNumber = excelInteropWorkerSheet.TryGetValueByName<string>("Номер ЛС");
                        var value = excelInteropWorkerSheet.TryGetValueByName<string>("Идентификатор ЖКУ");
                        excelInteropWorkerSheet.TryGetValueByName<string>("Номер ЕЛС в ГИС ЖКХ");
                        Convert.ToString(excelInteropWorkerSheet[excelInteropWorkerSheet.RowIndex, 3]);
                        // Requires an account number of at least two characters and a non-empty
                        // identifier. Rows failing this are passed over.
                        if ((accountNumber?.Length > 1) & (value?.Length > 0)) {
                            Set.AutoCommit = true;
                            var text = accountType.GetText();
                            foreach (var documentImportDTO in
                                    documentImportDTOList.Where(p => p.AccountNumber == accountNumber && p.AccountType == accountType).ToList()) {
                                OnLog("Вносим в строку где ACCOUNTDATA_NUMBER=" + accountNumber + " ACCOUNTDATA_TYPE=" + text + " ACCOUNTDATA_SERVICESID=" + value, true, LogLevel.Debug);
                                documentImportDTO.AccountServiceId = value;
                                DocumentImportDTOList.Add(documentImportDTO);
                            }

                            // PAYMENTDOC rows are matched on account number and the text form of
                            // the account type, the same key the DTO filter uses.
                            foreach (var row in Set.GetRows("PAYMENTDOC", "ACCOUNTDATA_NUMBER", accountNumber, "ACCOUNTDATA_TYPE", text)) {
                                OnLog("Вносим в строку где ACCOUNTDATA_NUMBER=" + accountNumber + " ACCOUNTDATA_TYPE=" + text + " ACCOUNTDATA_SERVICESID=" + value, true, LogLevel.Debug);
                                row["ACCOUNTDATA_SERVICESID"] = value;
                                Set.AddRows(row, true);
                                num++;
                            }
                        }
                    } catch {
                    }

                    excelInteropWorkerSheet.RowIndex++;
                }

                OnLog($"Внесен \"Идентификатор ЖКУ\" для {DocumentImportDTOList.Count} лицевых счетов");
                // Saves only if at least one PAYMENTDOC row was changed.
                if (num > 0) {
                    OnLog($"обновлено {num} строк", true, LogLevel.Debug);
                    Set.Save();
                }
            }
        }

        /// <summary>
        /// Exports every ACCOUNTDATA row, either one by one through the REST account API or in a
        /// single batch through an Excel template. `accountImportExcelTemplateFile`, when given,
        /// replaces the default template only for the `ExcelAccount` method.
        /// </summary>
        public void ImportAccounts(string accountImportExcelTemplateFile = null) {
            OnLog(string.Empty);
            OnLog("Выгрузка Лицевых счетов");
            var path = new GisGkhFilePathHelper(CurrentUser.Inn);
            var profileDataHelper = new ProfileDataHelper(this, path);
            var rows = Set.GetRows("ACCOUNTDATA");
            // In demo mode, only accounts of the first FIAS house are exported. If `FiasHouseList`
            // is empty, the filter value is null.
            if (IsDemoMode) {
                rows = Set.GetRows("ACCOUNTDATA", "ACCOUNTDATA_FIAS", FiasHouseList.FirstOrDefault());
            }

            // Starts at 1 because it is the position shown in the "(n/total)" progress line.
            var num = 1;
            if (Settings.Account == AccountUnloadingMethod.RestAccountApi) {
                // The account list and the house list are fetched once, before the loop, and
                // shared by every row's import.
                var array = Service.GetAccountListLazy(FiasHouseList, "RUNNING").ToArray();
                var array2 = GetHouseList();
                foreach (var item in rows) {
                    try {
                        OnLog(string.Empty, false);
                        OnLog(string.Format("({0}/{1}) Выгрузка \"Лицевой счет\"", num++, rows.Count));
                        // A fresh helper per row. A failing row is logged and the loop continues
                        // with the next one.
                        profileDataHelper = new ProfileDataHelper(this, path);
                        profileDataHelper.ImportAccount(array, item, array2);
                    } catch (Exception ex) {
                        OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                        OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                    }
                }
            } else {
                AccountsGroundsExcelTemplate accountsGroundsExcelTemplate = null;
                AccountsExcelTemplate accountsExcelTemplate = null;
                // Exactly one of the two templates is created. The other stays null, and
                // `ImportAccountsTemp` receives both.
                if (Settings.Account == AccountUnloadingMethod.ExcelGrounds) {
                    accountsGroundsExcelTemplate = new AccountsGroundsExcelTemplate(AccountGroundsImportExcelTemplate);
                } else {
                    accountsExcelTemplate = new AccountsExcelTemplate(AccountImportExcelTemplate);
                }

                if ((accountImportExcelTemplateFile != null) && Settings.Account == AccountUnloadingMethod.ExcelAccount) {
                    accountsExcelTemplate = new AccountsExcelTemplate(accountImportExcelTemplateFile);
                }

                try {
                    OnLog(string.Empty, false);
                    OnLog(string.Format("Выгрузка \"Лицевой счет\", в базе данных ({0}) записей", rows.Count));
                    if (rows.Count == 0) {
                        OnLog(string.Format("Выгрузка ЛС прервана - нет записей в базе данных"));
                    } else {
                        profileDataHelper.ImportAccountsTemp(rows, accountsExcelTemplate, accountsGroundsExcelTemplate);
                    }
                } catch (Exception ex2) {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex2.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex2.StackTrace, false, LogLevel.Debug);
                    OnLog(ex2.Source, false, LogLevel.Debug);
                    OnLog(ex2.HelpLink, false, LogLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Exports each PROTOCOL row separately with its own `ProfileDataHelper`, so one failing
        /// protocol is logged and does not stop the rest. Demo mode limits the rows to the first
        /// FIAS house.
        /// </summary>
        public void ImportProtocols() {
            OnLog(string.Empty);
            OnLog("Выгрузка Протоколов (голосований)");
            var path = new GisGkhFilePathHelper(CurrentUser.Inn);
            var rows = Set.GetRows("PROTOCOL");
            if (IsDemoMode) {
                rows = Set.GetRows("PROTOCOL", "PROTOCOL_HOMEFIAS", FiasHouseList.FirstOrDefault());
            }

            var num = 1;
            foreach (var item in rows) {
                try {
                    OnLog(string.Empty, false);
                    OnLog(string.Format("({0}/{1}) Выгрузка \"Протокол\"", num++, rows.Count));
                    var profileDataHelper = new ProfileDataHelper(this, path);
                    profileDataHelper.ImportProtocol(item);
                } catch (Exception ex) {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Looks up the GIS payment-document id for each DTO in `DocumentImportDTOList` and writes
        /// it to the DTO and to the matching PAYMENTDOC row. Every DTO is put back into the new
        /// list in its original order, found or not.
        /// </summary>
        public void FillPaymentDocumentId() {
            _cachePayments = new Dictionary<string, PaymentDocumentResult>();
            _paymentDocItems = new List<PaymentDocument>();
            var documentImportDTOs = DocumentImportDTOList;
            DocumentImportDTOList = new List<DocumentImportDTO>();
            var num = 0;
            // The range starts inverted (min = today, max = five years back) so real dates narrow
            // it. With documents for 3.2023 and 7.2023 processed after both dates, min becomes
            // 2023-03-01 and max 2023-07-01. A date after today never lowers min, and one older
            // than five years never raises max.
            _minPaymentDate = DateTime.Today;
            _maxPaymentDate = DateTime.Today.AddYears(-5);
            OnLog($"В Базе количество записей Платёжных документов - {documentImportDTOs.Count}");
            foreach (var documentImport in documentImportDTOs) {
                var documentNumber = documentImport.DocumentNumber;
                var accountNumber = documentImport.AccountNumber;
                var month = documentImport.Month;
                var year = documentImport.Year;
                var text = documentImport.AccountType.GetText();
                _writer?.WriteLine("Платежка: " + documentNumber + ";" + $" период={month}.{year};" + " номер ЛС=" + accountNumber + "; тип ЛС=" + text);
                // The cache key is "month-year-typeText", so the service is queried once per
                // period and account type. Every document from each fetched response is also
                // collected in `_paymentDocItems`.
                if (!_cachePayments.ContainsKey($"{month}-{year}-{text}")) {
                    _writer?.WriteLine($" ** Запрашиваем список платежек для периода:{month}.{year}");
                    var pdr = Service.GetPaymentDocumentListB(documentImport.AccountType, month, year, 100);
                    _writer?.WriteLine($" ** Получили {pdr.PaymentItems.Length} платежек");
                    _cachePayments.Add($"{month}-{year}-{text}", pdr);

                    foreach (var pi in pdr.PaymentItems) {
                        _paymentDocItems.AddRange(pi.PaymentDocuments);
                    }
                }

                var paymentDocumentResult = _cachePayments[$"{month}-{year}-{text}"];
                // DTOs skipped here or below keep their old id, do not touch the database and do
                // not affect the date range.
                if (paymentDocumentResult.PaymentItems.Length == 0) {
                    _writer?.WriteLine($"В периоде {month}.{year} платежек нет");
                    DocumentImportDTOList.Add(documentImport);
                    continue;
                }

                var paymentItem = paymentDocumentResult.PaymentItems
                        .FirstOrDefault(item => item.AccountNumber == accountNumber);
                if ((paymentItem?.PaymentDocuments?.Length ?? 0) == 0) {
                    _writer?.WriteLine($"Для периода {month}.{year} и ЛС {accountNumber} Типа {text} платежек нет");
                    DocumentImportDTOList.Add(documentImport);
                    continue;
                }

                // The document number is compared case-insensitively through `ToUpper`. When
                // nothing matches, the id becomes null and null is also written to the row.
                var paymentDocument = paymentItem?.PaymentDocuments.FirstOrDefault(paymentDocH => paymentDocH.PaymentDocumentNumber.ToUpper() == documentNumber.ToUpper());
                _writer?.WriteLine(paymentDocument != null
                    ? "Нашли платежку: " + paymentDocument.PaymentDocumentNumber + " (!=" + documentNumber + "); " + paymentDocument.PaymentDocumentId + ", сохраним в БД"
                    : $"Не нашли платежку={documentNumber}: период={month}.{year} номер ЛС={accountNumber} типа ЛС {text}");
                documentImport.PaymentDocumentId = paymentDocument?.PaymentDocumentId;
                DocumentImportDTOList.Add(documentImport);
                // The row is located by all five key columns: account number, account type text,
                // document number, month and year.
                var row = Set.GetRow(
                        "PAYMENTDOC", 
                        "ACCOUNTDATA_NUMBER",accountNumber,
                        "ACCOUNTDATA_TYPE",text, 
                        "PAYMENTDOC_NUMBER",documentNumber, 
                        "PAYMENTDOC_MONTH",month, 
                        "PAYMENTDOC_YEAR",year
                );
                row["PAYMENTDOC_DOCUMENTID"] = paymentDocument?.PaymentDocumentId;
                var paymentDate = new DateTime(year, month, 1);
                if (paymentDate > _maxPaymentDate) {
                    _maxPaymentDate = paymentDate;
                }

                if (paymentDate < _minPaymentDate) {
                    _minPaymentDate = paymentDate;
                }

                Set.AddRows(row, true);
                num++;
            }

            // The timestamp and the save happen only if at least one row was written, counting
            // rows that received a null id.
            if (num > 0) {
                LastFillPaymentDocumentId = DateTime.Now;
                Set.Save();
            }
        }

        /// <summary>
        /// Fetches the metering-device list with the fixed argument 100. In demo mode it is limited
        /// to the address chain of the first FIAS house; otherwise null is passed as the address
        /// chain.
        /// </summary>
        public MeteringDeviceSearchResult GetDeviceListClient() {
            var result = new MeteringDeviceSearchResult();
            if (IsDemoMode) {
                var addressChainHouseCustom = Service.GetAddressChainHouseCustom(FiasHouseList.FirstOrDefault());
                result = Service.GetDeviceList(addressChainHouseCustom, 100);
            } else {
                result = Service.GetDeviceList(null, 100);
            }

            return result;
        }

        /// <summary>
        /// Stores the GIS device number on local DEVICE rows. A row matches on serial number, type
        /// name, brand and model, and its FIAS GUID must equal the first house of the device.
        /// </summary>
        public void FillDeviceNumberGisHcs() {
            var deviceListClient = GetDeviceListClient();
            OnLog($"Получили {deviceListClient.Items.Length} сведений по ПУ", true, LogLevel.Debug);
            var num = 0;
            foreach (var meteringDeviceInfo in deviceListClient.Items) {
                try {
                    var device = Service.GetDevice(meteringDeviceInfo.RootGuid);
                    // `Single` throws unless exactly one known device type has this GUID. That
                    // exception, like any other for this device, is swallowed, and the device is
                    // skipped.
                    var deviceTypeName = tempData.DeviceTypes.Single(p => p.Guid == device.DeviceType.Guid).DeviceTypeName;
                    var rows = Set.GetRows("DEVICE", "DEVICE_SERIALNUMBER", device.DeviceNumber, "DEVICE_TYPE", deviceTypeName, "DEVICE_MARK", device.DeviceBrand, "DEVICE_MODEL", device.DeviceModelNumber);
                    OnLog("Ищем в БД ПУ=" + device.DeviceNumber, true, LogLevel.Debug);
                    foreach (var row in rows) {
                        if (device.Houses.First().Address.House.HouseGuid == row["DEVICE_FIAS"].ToString()) {
                            // A type name containing "комнат" (compared in lower case) marks a
                            // room device. These also need a DEVICEROOM row whose number equals
                            // the device's first apartment flat number. Without a DEVICEROOM row
                            // the DEVICE row is skipped entirely.
                            if (row["DEVICE_TYPE"].ToString().ToLower().Contains("комнат")) {
                                var row2 = Set.GetRow("DEVICEROOM", "DEVICE_ID", row["DEVICE_ID"]);
                                if (row2 == null) {
                                    continue;
                                }

                                if (device.Apartments.First().FlatNumber == row2["DEVICEROOM_NUMBER"].ToString()) {
                                    row["DEVICE_NUMBERGISHCS"] = device.DeviceNumberGisHcs;
                                }
                            } else {
                                row["DEVICE_NUMBERGISHCS"] = device.DeviceNumberGisHcs;
                            }

                            // Reached for every row in the matching house, so a room device whose
                            // number differed is still logged, queued and counted, but without a
                            // new number.
                            OnLog("ПУ найден, присвоен номер ГИ ЖКХ=" + device.DeviceNumberGisHcs, true, LogLevel.Debug);
                            Set.AddRows(row, true);
                            num++;
                        }
                    }
                } catch {
                }
            }

            if (num > 0) {
                Set.Save();
            }
        }

        /// <summary>
        /// Stays at `DateTime.MinValue` until `FillPaymentDocumentId` has written at least one row.
        /// </summary>
        public DateTime LastFillPaymentDocumentId { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Runs the payment-document export in stages; demo and promo modes stop after a limitation
        /// log.
        /// </summary>
        public void ImportPayments() {
            OnLog(string.Empty);
            OnLog("Выгрузка Платежных документов");
            if (IsDemoMode || IsPromoMode) {
                WriteLimitationLog();
                return;
            }

            var path = new GisGkhFilePathHelper(CurrentUser.Inn);
            var helper = new ProfileDataHelper(this, path);
            // DTOs are built from every PAYMENTDOC row. The debt setting is passed to each one,
            // and rows that yield null are dropped.
            DocumentImportDTOList = Set
                .GetRows("PAYMENTDOC")
                .Select(p => new DataDocument(helper, p).GetImportDTO(OrganizationSettings.DebtUnderPaymentDocument))
                .Where(p => p != null)
                .ToList();
            PaymentExcelTemplate paymentExcelTemplate = null;
            OnLog(string.Empty, false);
            OnLog("Выгрузка платежных документов");
            OnLog(" Этап 1. Заполнение ЖКУ");
            // Stages 1 and 2 both rebuild `DocumentImportDTOList` in place, so this order decides
            // which DTOs `FillPaymentDocumentId` sees and which reach the template.
            GetEls();
            OnLog(" Этап 1. Завершён");
            OnLog(" Этап 2. Заполнение номеров платежных документов");
            FillPaymentDocumentId();
            OnLog(" Этап 2. Завершён");
            OnLog(" Этап 3. Заполнение шаблона платежек");
            var fileProcessingData = Service.PaymentTemplateExport();
            OnLog("  Запросили файл шаблона:" + fileProcessingData.FileName);
            // The template is downloaded into the system temp folder.
            string tempPath = Path.GetTempPath();
            var fileName = ExportFileHelper.DownLoadFile(Service, fileProcessingData, tempPath);
            OnLog("  Файл скачан:" + fileName);
            paymentExcelTemplate = new PaymentExcelTemplate(fileName);
            OnLog("  Начинаем заполнение шаблона...");
            paymentExcelTemplate.Add(DocumentImportDTOList);
            paymentExcelTemplate.FillTemplate();
            // No output files means nothing was written to the template, and the upload stage is
            // skipped.
            if (paymentExcelTemplate.OutFileNames.Count > 0) {
                OnLog("  Шаблон заполнен, файлы");
                foreach (var one in paymentExcelTemplate.OutFileNames) {
                    OnLog($"{one}");
                }

                OnLog(" Этап 3. Завершён");
                // Uploads run only when this setting is true. Each file's upload is started and
                // its status logged, but the final outcome is not awaited here.
                if (Settings.NoExcelFile) {
                    OnLog(" Этап 4. Выгрузка платежек");
                    foreach (var outFileName in paymentExcelTemplate.OutFileNames) {
                        var fileProcessingData2 = Service.ImportPaymensTemlate(outFileName);
                        OnLog("  Выгрузка платежных документов из файла \"" + outFileName + "\" начата, текущий результат:" + fileProcessingData2.Status);
                        if (fileProcessingData2.ErrorType?.Length > 1) {
                            OnLog("  Сайт выдал код ошибки:" + fileProcessingData2.ErrorType);
                        }

                        OnLog("  Результат выгрузки данных из файла \"" + outFileName + "\" можно узнать на сайте ГИС ЖКХ");
                    }

                    OnLog(" Этап 4. Завершён");
                }
            } else {
                OnLog("Шаблон не заполнен, данные в БД отсутствуют");
            }
        }
    }
}
