/*
 * Pushes local database rows to the remote service and pulls the service's export files back into
 * local data. The pushed rows are service-agreement payments, insurance products, house lists for
 * agreements and housing-association members. Push methods read rows from Set and narrow them to
 * the first house of FiasHouseList in demo mode. They then call ProfileDataHelper or Service for
 * each row and log a failing row without stopping the loop. Export methods reuse a recent server
 * file found by GetCreatedExportFile or request a new one, download it to the temp folder and
 * parse it. GetElsTwo, GetElsThree and FillAccountServiceIdTwo share the excelWorkrer dictionary,
 * so an account type already in it is not exported again; service ids read from the sheets are
 * written into ACCOUNT rows.
 */
using DBSetExtension;
using GisGkhHttp.Data.AgreementWork;
using GisGkhHttp.Data.Common;
using GisGkhHttp.Data.HoaMember;
using GisGkhHttp.Data.House;
using GisGkhHttp.ExportData;
using GisGkhHttp.ExportData.FileProcessing;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.Houses;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.HoaMembers;
using GisGkhHttp.Model.Insurance;
using GisGkhHttp.Model.Ppa;
using FenveVik.Export;
using FenveVik.Helpers;
using FenveVik.Logging;
using FenveVik.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GisGkhHttp.Model.Document;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Data;
using GisGkhHttp.Data.Document;
using GisGkhHttp.Data.Accounts;
using HtmlAgilityPack;
using ICSharpCode.SharpZipLib.Zip;

namespace GisGkhHttp
{
    public partial class GisGkhHttpClient
    {
        #region Договоры оказания услуг
        #region Оплаты договоров оказания услуг
        /// <summary>
        /// Sends payment rows for service agreements one by one, passing each row together with the
        /// server's agreement list to ProfileDataHelper.ImportAgreementWorkPay.
        /// </summary>
        public void ImportAgreementWorkPayments()
        {
            OnLog(string.Empty, true); // разделяющая полоса
            OnLog("Выгрузка Оплат договоров оказания услуг", true);

            var hFileHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            var list = Set.GetRows(DocumentSetName.AGREEMENTWORKPAY).ToList();
            // In demo mode the list is rebuilt for the first house only. The path runs from
            // AGREEMENTWORKCO rows to AGREEMENTWORK rows sharing the number, then to their
            // AGREEMENTWORKPAY rows.
            if (IsDemoMode)
            {
                list = new List<DBRow>();
                var dbRows = Set.GetRows(DocumentSetName.AGREEMENTWORKCO, "AGREEMENTWORKCO_HOMEFIAS", FiasHouseList.FirstOrDefault());

                foreach (var coRow in dbRows)
                {
                    var rowList = Set.GetRows(DocumentSetName.AGREEMENTWORK, "AGREEMENTWORK_NUMBER", coRow["AGREEMENTWORKCO_NUMBER"]);

                    foreach (var row in rowList)
                    {
                        var agrePayList = Set.GetRows(DocumentSetName.AGREEMENTWORKPAY, "AGREEMENTWORK_ID", row["AGREEMENTWORK_ID"]).ToList();
                        if (agrePayList.Any())
                        {
                            // Нужные оплаты ДУ уже будут в этом списке, но могут повторяься
                            foreach (var agrePayRow in agrePayList)
                            {
                                // Duplicates are dropped by comparing ids as strings. For example,
                                // two AGREEMENTWORKCO rows with the same number reach the same
                                // payment twice, and only the first copy is kept.
                                if (list.Where(w => w["AGREEMENTWORKPAY_ID"].ToString() == agrePayRow["AGREEMENTWORKPAY_ID"].ToString()).Count() == 0)
                                    list.Add(agrePayRow);
                            }
                        }
                    }
                }
            }
            // The agreement list is fetched once before the loop and shared by all payment
            // imports, rather than requested per payment.
            AgreementWorkItem[] agreementWorkItems = Service.GetAgreementWorkList(FiasHouseList);
            // The progress counter is post-incremented inside the log call, so the messages read
            // (1/N), (2/N) and so on.
            int c = 1;
            foreach (var row in list)
            {
                try
                {
                    OnLog(string.Empty, false); // разделяющая полоса
                    OnLog(string.Format(
                        "({0}/{1}) Выгрузка \"Оплата договора оказания услуг\"", c++, list.Count), true);
                    // A new helper is built per row, so nothing is carried from one payment to the
                    // next except hFileHelper.
                    var importData = new ProfileDataHelper(this, hFileHelper);
                    importData.ImportAgreementWorkPay(row, agreementWorkItems);
                }
                catch (Exception ex)
                {
                    // A failed payment is only logged, with the stack trace at Debug level, and
                    // the loop moves on to the next row.
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }
        #endregion
        #endregion
        #region Страхование

        /// <summary>
        /// Sends insurance products that the server does not list yet; in demo or promo mode
        /// nothing is sent, but Set.Save and the final log still run.
        /// </summary>
        public void ImportInsurance()
        {
            OnLog(string.Empty, true); // разделяющая полоса
            OnLog("Выгрузка страховых продуктов", true);
            if (!IsDemoMode && !IsPromoMode)
            {
                var hFileHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

                var importData = new ProfileDataHelper(this, hFileHelper);
                var insurance = Set.GetRows(DocumentSetName.INSURANCE).ToList();

                // The server's product list is fetched once and searched for each row by
                // InsuranceProductId.
                var insuranceList = Service.GetInsuranceProducts(100);
                foreach (var row in insurance)
                {
                    // The `as string` casts give null for values that are not strings, which the
                    // null-or-empty checks below treat as missing.
                    string prodId = row["INSURANCE_PRODUCTID"] as string;
                    string intNumber = row["INSURANCE_INTNUMBER"] as string;
                    // If the product id is empty, the internal number is used instead. For
                    // example, an empty INSURANCE_PRODUCTID with INSURANCE_INTNUMBER "A1" is
                    // looked up and sent as "A1". Rows with neither value are skipped without a
                    // log entry.
                    if (string.IsNullOrEmpty(prodId))
                        prodId = intNumber;
                    if (!string.IsNullOrEmpty(prodId))
                    {
                        //проверка если страховой продукт есть в ГИС нет необходомости выгружать
                        var prod = insuranceList.ProductList.FirstOrDefault(x => x.InsuranceProductId == prodId);
                        if (prod != null)
                        {
                            OnLog($"Страховой продукт {prodId} уже существует, пропускаем", true);
                            continue;
                        }
                        // There is no try/catch here, so an exception from the import leaves the
                        // method before Set.Save runs.
                        importData.ImportInsuranceProduct(row);
                        // The row is added back to the set only after a successful import, and is
                        // saved by the Set.Save below.
                        Set.AddRows(row, true);
                    }
                }
            }
            Set.Save();
            OnLog("Выгрузка страховых продуктов - выгрузка завершена.", true);
        }
        #endregion Страхование

        /// <summary>
        /// Загружает данные выгрузки Реестра объектов жилищного фонда (ОЖФ)
        /// </summary>
        /// <param name="timeSpan">Диапазон от текущего времени</param>
        public List<HouseExportData> GetHouseExportData(TimeSpan? timeSpan = null)
        {
            // With a null timeSpan GetCreatedExportFile returns null, so a new house export is
            // requested; otherwise a matching file newer than timeSpan is reused.
            FileProcessingData files = null;
            files = GetCreatedExportFile(timeSpan, "ОБЪЕКТЫ ЖИЛИЩНОГО ФОНДА") ?? Service.HouseDataExport();
            _writer?.WriteLine($"Получили от HouseDataExport: {files.FileName} {files.Status}");
            // Сохраняем результат
            string fileName = ExportFileHelper.DownLoadFile(Service, files, Path.GetTempPath());
            _writer?.WriteLine($"Получили от DownLoadFile: {fileName}");

            // Читаем файл
            var houserReader = new HouseExportDataReader(fileName);
            // The downloaded temp file is parsed into the returned list.
            return houserReader.ReadHouseExportData();
        }

        /// <summary>
        /// Загружает данные выгрузки Показания ПУ (КПУ)
        /// </summary>
        /// <param name="timeSpan">Диапазон от текущего времени</param>
        public List<DeviceResExportData> GetDeviceResExportData(int year, int month, TimeSpan? timeSpan = null)
        {
            FileProcessingData files = null;
            // year and month matter only when a new export is requested; a reused recent file is
            // read whatever period it covers.
            files = GetCreatedExportFile(timeSpan, "Экспорт показаний приборов учета") ?? Service.DeviceResExport(year, month);
            _writer?.WriteLine($"Получили от DeviceResExport: {files.FileName} {files.Status}");
            
            // Сохраняем результат
            string fileName = ExportFileHelper.DownLoadFile(Service, files, Path.GetTempPath());
            _writer?.WriteLine($"Получили от DownLoadFile: {fileName}");

            // Читаем файл
            List<DeviceResExportData> deviceResList;
            // The reader is disposed as soon as the rows are read, before the list is returned.
            using (var deviceResReader = new DeviceResExportReader(fileName))
            {
                deviceResList = deviceResReader.ReadExportData();
            }
            return deviceResList;
        }

        #region Выгрузка ЕЛС
        /// <summary>
        /// Builds one account-register export per distinct AccountType found in
        /// DocumentImportDTOList and fills service ids from it. The workers live in a local
        /// dictionary, so they are used only within this call.
        /// </summary>
        public void GetEls(TimeSpan? timeSpan = null)
        {
            var elsFiles = new Dictionary<AccountType, ExcelInteropWorkerX>();
            OnLog($"В Базе количество записей Платёжных документов - {DocumentImportDTOList.Count}");
            foreach (var importDto in DocumentImportDTOList)
            {
                var accountType = importDto.AccountType;
                // The first DTO of a type triggers the export; later DTOs of the same type find
                // the key and skip it.
                if (!elsFiles.ContainsKey(accountType))
                {
                    FileProcessingData files = null;
                    files = Service.AccountsExport(accountType, true);
                    _writer?.WriteLine($"Сформирован файл {files.FileName} {files.ResultContentGuid} {files.Status}");

                    // Сохраняем результат
                    string tempPath = Path.GetTempPath();
                    string fileName = ExportFileHelper.DownLoadFile(Service, files, tempPath, _writer);
                    _writer?.WriteLine($"Скачан файл {fileName}");

                    // Читаем файл
                    elsFiles[accountType] = CheckAndCreateExcelWorkrer(fileName);
                    OnLog($"Получили файл ЕЛС Типа {accountType.GetText()}");
                    FillAccountServiceId(elsFiles[accountType], accountType);
                    // Blocks the thread on the delay after each export, before the next type is
                    // requested.
                    GisService.Delay(60000).Wait();
                }
            }
        }

        /// <summary>
        /// Walks ACCOUNT rows and makes sure an account-register export exists in excelWorkrer for
        /// the types they need. A row with a type needs that type; a row with an empty type needs
        /// every type except CAPITAL_REPAIR.
        /// </summary>
        public void GetElsTwo(TimeSpan? timeSpan = null)
        {
            foreach (var keyAcc in Set.GetRows(DocumentSetName.ACCOUNT))
            {
                bool isNullOrEmpty = false;
                int numPass = 0;
                AccountType accountType = AccountType.MANAGEMENT;
                // The raw column value is converted with ToString, so an empty string marks a row
                // without a type.
                if (!String.IsNullOrEmpty(keyAcc["ACCOUNT_TYPE"].ToString()))
                {
                    accountType = AliasExtensions.ToEnumValue<AccountType>(keyAcc["ACCOUNT_TYPE"].ToString());
                }
                else
                {
                    isNullOrEmpty = true;
                }
                if (isNullOrEmpty == true && numPass == 0)
                {
                    // Every described AccountType except CAPITAL_REPAIR is exported, unless
                    // excelWorkrer already holds it from an earlier row.
                    foreach (var acc in AliasExtensions.GetAllDescriptions<AccountType>())
                    {
                        AccountType accountType1 = acc.ToEnumValue<AccountType>();
                        if(accountType1 != AccountType.CAPITAL_REPAIR)
                        {
                            if (!excelWorkrer.ContainsKey(accountType1))
                            {
                                GetElsThree(accountType1);
                            }
                            numPass++;
                        }
                        
                    }
                    continue;
                }
                else
                {
                    // A typed row triggers an export only the first time its type is seen across
                    // the loop and earlier calls.
                    if (!excelWorkrer.ContainsKey(accountType))
                    {
                        GetElsThree(accountType);
                    }
                };
            }
              
            
        }

        /// <summary>
        /// Requests an account-register export for one type, downloads it and opens it as a worker
        /// stored in excelWorkrer. It then copies service ids into ACCOUNT rows and waits before
        /// returning.
        /// </summary>
        public void GetElsThree(AccountType accountType)
        {
            FileProcessingData files = null;
            files = Service.AccountsExport(accountType, true);
            _writer?.WriteLine($"Сформирован файл {files.FileName} {files.ResultContentGuid} {files.Status}");

            // Сохраняем результат
            string tempPath = Path.GetTempPath();
            string fileName = ExportFileHelper.DownLoadFile(Service, files, tempPath, _writer);
            _writer?.WriteLine($"Скачан файл {fileName}");

            // Читаем файл
            excelWorkrer[accountType] = CheckAndCreateExcelWorkrer(fileName);
            OnLog($"Получили файл ЕЛС Типа {accountType.GetText()}");
            FillAccountServiceIdTwo(excelWorkrer[accountType], accountType);
            // Blocks on the delay so that consecutive calls from GetElsTwo are spaced apart.
            GisService.Delay(60000).Wait();
        }

        /// <summary>
        /// Reads the sheet named "Шаблон экспорта ЕЛС" row by row and writes "Идентификатор ЖКУ"
        /// into ACCOUNT_SERVICESID of ACCOUNT rows with the matching account number.
        /// </summary>
        public void FillAccountServiceIdTwo(ExcelInteropWorkerX elsWorkerX, AccountType accountType)
        {
            int rowsChanged = 0;
            // A null worker gives a null sheet, which goes to the not-found log branch.
            var sheet = elsWorkerX?["Шаблон экспорта ЕЛС"];
            if (sheet is {})
            {
                OnLog($"Страница \"Шаблон экспорта ЕЛС\" найдена, строк: {sheet.RowsCount}");

                // Row 0 is the header, set by CheckAndCreateExcelWorkrer, so data rows start at 1
                // and run up to RowsCount inclusive.
                sheet.RowIndex = 1;
                while (sheet.RowIndex <= sheet.RowsCount)
                {
                    try
                    {
                        string numberServReader = sheet.TryGetValueByName<string>("Номер ЛС");
                        string codeReader = sheet.TryGetValueByName<string>("Идентификатор ЖКУ");                       
                        sheet.TryGetValueByName<string>("Номер ЕЛС в ГИС ЖКХ");
                        Convert.ToString(sheet[sheet.RowIndex, 3]);

                        // A null string makes the lifted comparison false, so the row is skipped.
                        // An account number must be at least two characters long: "57" passes, "5"
                        // does not. The non-short-circuit & still gives the same result as &&
                        // here.
                        if ((numberServReader?.Length > 1) & ((codeReader?.Length > 0) ))
                        {
                            Set.AutoCommit = true;

                            string typeAcc = accountType.GetText();
                            // First the rows matching both the number and this export's type text
                            // are updated.
                            var dBRow = Set.GetRows(DocumentSetName.ACCOUNT, "ACCOUNT_NUMBER", numberServReader, "ACCOUNT_TYPE", typeAcc);

                            foreach (var item in dBRow)
                            {
                                OnLog($"Вносим ACCOUNT_NUMBER={numberServReader} ACCOUNT_TYPE={typeAcc} ACCOUNT_SERVICESID={codeReader}", true, LogLevel.Debug);
                                item["ACCOUNT_SERVICESID"] = codeReader;
                                Set.AddRows(item, true);
                                rowsChanged++;
                            }
                            // If no row matches the type, every row with the number is retyped to
                            // this export's type and given the id. For example, account "123"
                            // stored under another type becomes typeAcc.
                            if(dBRow.Count == 0 | dBRow == null)
                            {
                                var dBRowNrm = Set.GetRows(DocumentSetName.ACCOUNT, "ACCOUNT_NUMBER", numberServReader);
                                foreach (var item in dBRowNrm)
                                {
                                    OnLog($"Вносим ACCOUNT_NUMBER={numberServReader} ACCOUNT_TYPE={typeAcc} ACCOUNT_SERVICESID={codeReader}", true, LogLevel.Debug);
                                    item["ACCOUNT_TYPE"] = typeAcc;
                                    item["ACCOUNT_SERVICESID"] = codeReader;
                                    Set.AddRows(item, true);
                                    rowsChanged++;
                                }
                            }
                        }                           
                    }
                    catch
                    {
                    }
                    // The row index advances outside the try, so a row that throws is skipped
                    // instead of stalling the loop.
                    sheet.RowIndex += 1;
                }
            }
            else
            {
                OnLog("Страница \"Шаблон экспорта ЕЛС\" НЕ найдена!");
            }

            // Saving happens only when at least one ACCOUNT row was changed.
            if (rowsChanged > 0)
            {
                OnLog($"Внесен {rowsChanged} строк в \"Идентификатор ЖКУ\"", true, LogLevel.Debug);
                Set.Save();
            }
        }
        #region Методы
        /// <summary>
        /// Opens the downloaded file as a worker and sets row 0 of its first sheet as the header
        /// row. It returns null when that sheet cannot be obtained; a null name or a missing file
        /// leaves the worker null as well.
        /// </summary>
        private ExcelInteropWorkerX CheckAndCreateExcelWorkrer(string fileName)
        {
            _writer?.WriteLine($"ЕЛС: {fileName}");
            ExcelInteropWorkerX workrer = null;
            if (fileName is { } && File.Exists(fileName))
            {
                workrer = new ExcelInteropWorkerX(fileName);
                var firstSheetName = workrer.SheetsNameList.First();
                if (firstSheetName is null)
                {
                    _writer?.WriteLine($"Не найден лист в файле ЕЛС: {fileName}");
                }
                var sheet = workrer[firstSheetName];
                if (sheet is null)
                {
                    _writer?.WriteLine($"Не найден лист {firstSheetName} в файле ЕЛС: {fileName}");
                    return null;
                }
                // FillAccountServiceIdTwo reads columns by header name and starts its data at row
                // 1, after this header row.
                sheet.SetRowHeaderIdx(0);
            }
            return workrer;
        }
        #endregion

        #endregion

        #region Досудебка
        /// <summary>
        /// Returns the server file whose operation type contains oprationType and whose date is the
        /// latest, or null if none match or none has a parsable date.
        /// </summary>
        public FileProcessingData GetLatestExportFile(string oprationType)
        {
            FileProcessingData file = null;            
            // Only the file's operation type is upper-cased before Contains, so the argument must
            // be written in upper case to match.
            var files = Service.GetFileProcessingList(1000).Items.Where(fileList => fileList.OperationType.ToUpper().Contains(oprationType));
            // Materializes the filtered sequence once, so the server query is not enumerated
            // again.
            var filesIList = files as IList<FileProcessingData> ?? files.ToList();
            if (filesIList is { } && filesIList.Count() > 0)
            {
                // The start date lies a hundred years back, so any parsable date replaces it.
                // Because the comparison is strict, the first of several equal dates is kept.
                var dateLastFile = DateTime.Now.AddYears(-100);
                foreach (var fileSub in filesIList)
                {
                    DateTime dt;
                    bool bl = false;
                    // ProcessDate is preferred, and CreateDate is used only when ProcessDate fails
                    // to parse; a file with neither parsable is ignored.
                    bl = DateTime.TryParse(fileSub.ProcessDate, out dt);
                    if(bl == false)
                        bl = DateTime.TryParse(fileSub.CreateDate, out dt);
                    if (bl && dateLastFile < dt)
                    {
                        dateLastFile = dt;
                        file = fileSub;
                    }
                }
            }
            return file;
        }
        /// <summary>
        /// Returns the latest matching file only when timeSpan is given and the file's age is less
        /// than it; otherwise it returns null.
        /// </summary>
        public FileProcessingData GetCreatedExportFile(TimeSpan? timeSpan, string oprationType)
        {
            FileProcessingData file = null;
            if (timeSpan.HasValue)
            {
                // текущее время по Москве
                var now = DateTime.Now - (TimeZoneInfo.Local.BaseUtcOffset - new TimeSpan(3, 0, 0));

                var fileResult = GetLatestExportFile(oprationType);
                if (fileResult == null)
                {
                    return null;
                }
                DateTime dt;
                bool bl = false;
                bl = DateTime.TryParse(fileResult.ProcessDate, out dt);
                if (bl == false)
                    bl = DateTime.TryParse(fileResult.CreateDate, out dt);
                if (bl)
                {
                    // The age is measured against the shifted clock. For example, with timeSpan at
                    // 2 hours, a file processed 90 minutes ago is reused and one processed 3 hours
                    // ago is not.
                    var timeFile = now - dt;
                    if (timeFile < timeSpan)
                    {
                        file = fileResult;
                    }
                }
            }
            return file;
        }
        #endregion Импорт
        #region Договоры на выполнение работ / услуг
        #region Перечень ОЖФ для договора
        /// <summary>
        /// Groups AGREEMENTWORKCO rows by agreement number and, for each group, finds the agreement
        /// on the server by number. It then detaches all of the agreement's current houses,
        /// attaches the houses built from the rows, and approves the agreement if it is not yet
        /// approved.
        /// </summary>
        public void ImportAgreementWorkHouses()
        {
            OnLog(string.Empty, true); // разделяющая полоса
            OnLog("Выгрузка ОЖФ для договоров оказания услуг", true);
            var agreementWorkCoRows = Set.GetRows(DocumentSetName.AGREEMENTWORKCO);
            if (IsDemoMode)
            {
                agreementWorkCoRows = Set.GetRows(DocumentSetName.AGREEMENTWORKCO, "AGREEMENTWORKCO_HOMEFIAS", FiasHouseList.FirstOrDefault());
            }
            // Each group holds the house rows of one agreement number, and
            // DataAgreementWorkHouseContext is built from the whole group.
            var groupedRows = agreementWorkCoRows.GroupBy(x => x[AgreementWorkCoColumnMapper.AgreementWorkCoNumber]);
            foreach (var agreementNumber in groupedRows)
            {
                try
                {
                    OnLog(string.Empty, false);
                    var context = new DataAgreementWorkHouseContext(new ProfileDataHelper(this, null), agreementNumber);
                    OnLog($"Перечень ОЖФ для ДОУ номер \"" + context.Number + $"\" - начало выгрузки.", true);

                    // The agreement list is fetched inside the loop, once per agreement number.
                    var agreementWorkDtos = Service.GetAgreementWorkList(FiasHouseList);

                    // SingleOrDefault throws when two server agreements share the number; that
                    // exception is caught below and logged for this group only.
                    var currentAgreement = agreementWorkDtos.Where(e => e.Number == context.Number).SingleOrDefault();
                    if (currentAgreement == null)
                    {
                        throw new Exception("Не найден договор с номером  " + context.Number);
                    }

                    var attachedHouses = Service.GetAgreementWorkHouses(currentAgreement.VersionInfoDTO.Guid).AwHousesElementList.ToList();
                    foreach (var house in attachedHouses)
                    {
                       // Every attached house is unassigned before the new set is assigned, so the
                       // house list is replaced rather than merged.
                       var resultDelete = Service.UnassignHouseAgreementWork(context.MapAwElementWithDeleteRequest(house));
                    }

                    var createData = context.GetCreateData();
                    // With no create data the assign call is skipped, and the agreement keeps no
                    // houses after the removals above.
                    if (createData.Length > 0)
                    {
                        Service.AssignHouseAgreementWork(currentAgreement.Guid, createData);
                    }

                    var agreementData = Service.GetAgreementWork(currentAgreement.Guid);

                    // The agreement is re-read after the house changes, and approval is requested
                    // only when its status is not "APPROVED".
                    if (agreementData.AgreementStatus != "APPROVED")
                    {
                        Service.ApprovalAgreementWork(agreementData.Guid);
                    }

                    OnLog($"Перечень ОЖФ для ДОУ номер \"" + context.Number + $"\" - выгрузка завершена...", true);
                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }
        #endregion Перечень ОЖФ для договора
        #endregion Договоры на выполнение работ / услуг

        #region Импорт Члены ТСЖ кооператива
        /// <summary>
        /// Sends housing-association member rows one by one, matching each against the
        /// organisation's member list on the server by full person name or organisation name.
        /// </summary>
        public void ImportHoaMembers()
        {
            OnLog(string.Empty, true); // разделяющая полоса
            OnLog("Выгрузка реестра членов ТСЖ, кооператива", true);

            var hFileHelper = new GisGkhFilePathHelper(CurrentUser.Inn);
            var houseMembers = Set.GetRows("HOAMEMBER").ToList();
            // In demo mode the list is rebuilt from HOAMEMBEROWNERSHIP rows of the first house,
            // and each HOAMEMBER_ID is kept only once.
            if (IsDemoMode)
            {
                houseMembers = new List<DBRow>();
                var dbRows = Set.GetRows("HOAMEMBEROWNERSHIP", "HOAMEMBEROWNERSHIP_FIAS", FiasHouseList.FirstOrDefault());
                foreach (var coRow in dbRows)
                {
                    var rowList = Set.GetRows("HOAMEMBER", "HOAMEMBER_ID", coRow["HOAMEMBER_ID"]);
                    foreach (var houseMember in rowList)
                    {
                        if (houseMembers.Where(w => w["HOAMEMBER_ID"].ToString() == houseMember["HOAMEMBER_ID"].ToString()).Count() == 0)
                            houseMembers.Add(houseMember);

                    }
                }
            }
            foreach (var houseMember in houseMembers)
            {
                try
                {
                    OnLog(string.Empty, false); // разделяющая полоса

                    var importData = new ProfileDataHelper(this, hFileHelper);
                    var hoaMember = new DataHoaMember(importData, houseMember);

                    // The server list is fetched inside the loop, so each lookup also sees members
                    // created by earlier iterations.
                    var hoaMembers = Service.GetHoaMembersList(CurrentUser.OrgRootGuid);

                    HoaMemberData data = new HoaMemberData();
                    // A row without PersonInfo is treated as an organisation and matched by
                    // OrganizationName.
                    if (hoaMember.PersonInfo != null)
                    {
                        OnLog($"   \"{hoaMember.PersonInfo.FullName()}\" - выгрузки...", true);
                        // Names must match exactly, and SingleOrDefault throws on duplicate names;
                        // the throw is logged by the catch and the member is skipped.
                        data = hoaMembers.Items.Where(p => p.Name == hoaMember.PersonInfo.FullName()).SingleOrDefault();
                    }
                    else
                    {
                        OnLog($"   \"{hoaMember.OrganizationInfo.OrganizationName}\" - выгрузки...", true);
                        data = hoaMembers.Items.Where(p => p.Name == hoaMember.OrganizationInfo.OrganizationName).SingleOrDefault();
                    }

                    // Without a name match, result starts as null; it is passed by ref, so
                    // ImportHoaMember can assign it before Update and the sync-status call use it.
                    HoaMemberData result = data != null ? Service.GetHoaMember(data.HoaMemberGuid) : null;
                    importData.ImportHoaMember(houseMember, ref hoaMember, ref result, CurrentUser);

                    result.Update(importData);

                    // отметка о выгрузке в БД   
                    importData.ImportHoaMemberTrySyncStatus(hoaMember, result);
                }
                catch (Exception ex)
                {
                    // A failed member is only logged, and the loop continues with the next row.
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
            OnLog("Выгрузка реестра членов ТСЖ, кооператива - выгрузка завершена.", true);
        }

        #endregion Рассмотрения
    }
}
