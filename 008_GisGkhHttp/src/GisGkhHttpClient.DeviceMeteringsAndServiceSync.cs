/*
 * Uploads metering device data and readings, syncs per-house utility and extra services into
 * management agreements, and syncs organization service and work catalogs, all as methods of the
 * shared client. Each entry point reads local rows from Set, builds its data through a
 * ProfileDataHelper or an Excel template, and sends it through Service. Progress and errors go to
 * OnLog. Most methods catch exceptions per item, logging the message and then the stack trace at
 * debug level, so one bad house, device or row does not stop the rest. ImportDevicesByExcel
 * catches only once around all its stages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Data;
using GisGkhHttp.Data.NsiCustom;
using GisGkhHttp.Data.NsiCustom.ContractObject;
using GisGkhHttp.ExcelTemplate;
using GisGkhHttp.ExportData;
using GisGkhHttp.ExportData.FileProcessing;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.MeteringDevices;
using FenveVik.Logging;
using AgreementData = GisGkhHttp.Model.Managment.Agreement.AgreementData;

namespace GisGkhHttp
{
    public partial class GisGkhHttpClient
    {
        /// <summary>
        /// Runs five logged stages in one try block. A failure at any stage skips every later
        /// stage, including the upload, and leaves only the error message and debug stack trace in
        /// the log.
        /// </summary>
        public void ImportDevicesByExcel()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка сведений по ПУ (приборам учета) шаблоном Excel");
            try
            {
                OnLog("Этап 1. Загрузка с сайта шаблона 'Объекты жилищного фонда'");
                var houseExportData = this.GetHouseExportData();
                OnLog($"Этап 1. Загрузка с сайта шаблона 'Объекты жилищного фонда' завершена, найдено {houseExportData.Count} объектов");
                OnLog("Этап 2. Загрузка с сайта шаблона 'Единыйы лицевые счета'");
                GetElsTwo();
                OnLog("Этап 2.  Загрузка с сайта шаблона 'Единыйы лицевые счета' завершена");

                OnLog("Этап 3. Заполнение номеров ПУ, присвоенных ГИС ЖКХ");
                FillDeviceNumberGisHcs();
                OnLog("Этап 3. Завершён");

                OnLog("Этап 4. Формирование шаблона 'Сведения приборов учета'");
                // The template gets the house list from stage 1 and a file path under _testpath.
                // Writer and Client are set in the initializer before Prepare, Add and
                // FillTemplate are called in that order. Add receives the whole Set.
                var template = new DeviceMeteringExcelTemplate(houseExportData, Path.Combine(_testpath, DeviceImportExcelTemplate))
                {
                    Writer = this._writer,
                    Client = this,
                };
                template.Prepare();
                template.Add(Set);
                template.FillTemplate();
                OnLog($"Этап 4. Формирование шаблона 'Сведения приборов учета' сформировано записей: {template.count}");

                // Picks the plural word only when more than one output file exists. With one file,
                // or none, the singular form is logged.
                var typeFile = template.OutFileNames.Count > 1 ? "файлах" : "файле";
                OnLog("Этап 4. Формирование шаблона 'Сведения приборов учета': сформирован, сохранен в " + typeFile + ":");

                template.OutFileNames.ForEach(x => OnLog(x ?? ""));

                OnLog("Этап 5. Загрузка шаблона на сайт");
                // Each output file is uploaded separately. Only the status returned at submission
                // is logged, not the final outcome of the import.
                foreach (var outFileName in template.OutFileNames)
                {
                    FileProcessingData reply = Service.ImportDeviceDataTemlate(outFileName, DeviceImportOperationType.IMPORT_DEVICES_INFO);
                    OnLog($"Импорт сведений ПУ из файла \"{outFileName}\" начата, текущий результат:" + reply.Status);
                    // With a null ErrorType the lifted comparison is false, so nothing is logged.
                    // A one-character code is skipped too.
                    if (reply.ErrorType?.Length > 1)
                    {
                        OnLog(" Сайт выдал код ошибки:" + reply.ErrorType);
                    }
                    OnLog($"Результат импорта данных из файла \"{outFileName}\" можно узнать на сайте ГИС ЖКХ");
                }
                OnLog("Выгрузка сведений по ПУ (приборам учета) завершена");
            }
            catch (Exception ex)
            {
                OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
            }
        }
        
        /// <summary>
        /// Chooses the reading upload route from settings: Excel templates when
        /// MeterReadingsByExcel is set, otherwise per-device HTTP calls.
        /// </summary>
        public void ImportDeviceMeterings()
        {
            if (this.Settings.MeterReadingsByExcel)
            {
                this.ImportDevicesResByExcel();
            }
            else
            {
                this.ImportDeviceMeteringsHttp();
            }
        }

        /// <summary>
        /// Fills the assigned device numbers, downloads the readings already on the site for each
        /// listed month, then builds and sends the individual and collective reading templates from
        /// that combined data.
        /// </summary>
        public void ImportDevicesResByExcel()
        {
            OnLog(string.Empty);
            // Проставим writer в сервис
            this.Service._writer = this._writer;
            OnLog("Выгрузка показаний по ПУ (приборам учета) шаблоном Excel");
            try
            {
                OnLog("Этап 1. Заполнение номеров ПУ, присвоенных ГИС ЖКХ");
                FillDeviceNumberGisHcs();
                OnLog("Этап 1. Заполнение номеров ПУ, присвоенных ГИС ЖКХ, завершено");


                // Действия с существующими показаниями
                OnLog("Этап 2. Получение внесенных показаний ПУ (скачивается шаблон)");
                // Each returned date stands for a year and month whose existing readings are
                // downloaded one by one and appended. The debug line inside the loop shows the
                // running total, not that month's count.
                var listdateGisMetering = GetListdateExistingMetering();
                
                var exsMeteringList = new List<DeviceResExportData>();

                OnLog($"Количество данных: {listdateGisMetering.Count}", true, LogLevel.Debug);
                foreach (DateTime dateTime in listdateGisMetering)
                {
                    OnLog($"Этап 2. Получение внесенных показаний ПУ для года и месяца:{dateTime.Year} - {dateTime.Month}");
                    exsMeteringList.AddRange(this.GetDeviceResExportData(dateTime.Year, dateTime.Month));
                    OnLog($"Данных: {exsMeteringList.Count}", true, LogLevel.Debug);
                }

                OnLog($"Этап 2. Формирование шаблона 'Показания индивидуальных приборов учета'");
                // Both passes receive the same combined list, individual devices first. If the
                // first pass throws, the outer catch skips the collective pass.
                ImportDeviceResByType(exsMeteringList, DeviceResExcelTemplateType.Individual);
                OnLog($"Этап 2.2. Формирование шаблона 'Показания общедомовых приборов учета'");
                ImportDeviceResByType(exsMeteringList, DeviceResExcelTemplateType.Collective);

                OnLog("Выгрузка сведений по ПУ (приборам учета) завершена");
            }
            catch (Exception ex)
            {
                OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
            }
        }

        /// <summary>
        /// Uploads readings row by row from DEVICEMETERING. A failed row is logged and the loop
        /// moves on to the next.
        /// </summary>
        public void ImportDeviceMeteringsHttp()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка Показания приборов учета");
            // The helper and the client device list are created once and shared by every row.
            var data = new ProfileDataHelper(this);
            var bdList = GetDeviceListClient();

            var watchedHouseList = Set.GetRows("DEVICEMETERING").ToList();
            // Demo mode keeps only rows whose DEVICE_FIAS is in FiasHouseList.
            if (IsDemoMode)
            {
                watchedHouseList = Set.GetRows("DEVICEMETERING", "DEVICE_FIAS", FiasHouseList).ToList();
            }

            var j = 1;
            foreach (DBRow rowDevice in watchedHouseList)
            {
                try
                {
                    OnLog(string.Empty, false);
                    // j is incremented while the header is built, before the import runs, so
                    // numbering advances even when the row fails. With 10 rows, the third is
                    // logged as (3/10).
                    OnLog($@"({j++}/{watchedHouseList.Count}) Выгрузка ""Показания прибора учета""");
                    data.ImportDeviceMetering(rowDevice, bdList);
                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }
         
        /// <summary>
        /// Pushes services for the houses that belong to the given firm record. The agreement is
        /// looked up per managed object rather than taken from the parameters.
        /// </summary>
        internal void SynhronizeObjectServices(DBRow rowMKDMANAGEFIRM, Data.DataAgreement agreement, ref AgreementData.AgreementData currentGisAgreement)
        {
            DBRowCollection rowList;
            // When the agreement number is unique, the linked MKDMANAGECO rows are matched by
            // document number; otherwise they are matched by GUID.
            if (agreement.IsNumberUnic)
            {
                rowList = Set.GetRows("MKDMANAGECO", "MKDMANAGECO_NUMBER", rowMKDMANAGEFIRM["MKDMANAGEFIRM_NUMDOCGIS"]);
            }
            else
            {
                rowList = Set.GetRows("MKDMANAGECO", "MKDMANAGECO_GUID", rowMKDMANAGEFIRM["MKDMANAGEFIRM_GUID"]);
            }
            // Groups every MOSERVICE row by house FIAS and address. Filtering by the firm happens
            // per group below.
            var foundRowsUnic1 = Set.GetRows("MOSERVICE").GroupBy(p => new { HomeFias = DataBase.GetDBValue<String>("MOSERVICE_HOMEFIAS", p), Address = DataBase.GetDBValue<String>("MOSERVICE_HOMEADDRESS", p) });
            var helper = new ProfileDataHelper(this);
            foreach (var fiasGroup in foundRowsUnic1)
            {
                try
                {
                    // The double negation is plain string equality. A group is processed only if
                    // some selected MKDMANAGECO row has HOME_FIAS equal to the group's FIAS, and
                    // groups with no match are skipped silently.
                    var rowExist = rowList.Any(p => !(p["HOME_FIAS"].ToString() != fiasGroup.Key.HomeFias));
                    if (!rowExist)
                    {
                        continue;
                    }

                    var dataServices = new DataObjectServices(helper, fiasGroup);
                    if (!string.IsNullOrEmpty(fiasGroup.Key.Address))
                    {
                        OnLog($@"Коммунальные и дополнительные услуги для ОЖФ по адресу {fiasGroup.Key.Address} - начало выгрузки...");
                    }
                    else
                    {
                        OnLog($@"Коммунальные и дополнительные услуги для ОЖФ с ФИАС {fiasGroup.Key.HomeFias} - начало выгрузки...");
                    }
                    // The agreement list is requested again for every group. Only applications,
                    // unknown, reviewed and running agreements are kept.
                    var agreementList = Service.GetAgreementList().Where(p => p.AgreementStatus == ManagementAgreementStatus.APPLICATION || p.AgreementStatus == ManagementAgreementStatus.Unknown || p.AgreementStatus == ManagementAgreementStatus.REVIEWED || p.AgreementStatus == ManagementAgreementStatus.RUNNING);
                    // Managed objects are matched on the house code held by the DataObjectServices
                    // built for the group. One house may match several objects, and each is edited
                    // separately.
                    foreach (var currentMO in agreementList.SelectMany(p => p.ManagedObjectList).Where(p => p.FiasHouseAddress.HouseRef.Code == dataServices.HomeFias).ToList())
                    {
                        try
                        {
                            if (currentMO == null)
                            {
                                throw new Exception("В объектах управления не найден дом с ФИАС " + dataServices.HomeFias);
                            }

                            // Single throws when no filtered agreement, or more than one, contains
                            // this managed object's Guid. The inner catch logs that and continues
                            // with the next object.
                            var agreementInfo = agreementList.Single(p => p.ManagedObjectList.Any(u => u.Guid == currentMO.Guid));
                            AgreementData.AgreementData Data = Service.GetAgreement(agreementInfo);
                            var data = dataServices.GetCreateData(currentMO, Data);
                            this.Service.ManageObjectEdit(data);
                            if (!string.IsNullOrEmpty(fiasGroup.Key.Address))
                            {
                                OnLog($@"Коммунальные и дополнительные услуги для ОЖФ по адресу {fiasGroup.Key.Address} - выгрузка завершена.");
                            }
                            else
                            {
                                OnLog($@"Коммунальные и дополнительные услуги для ОЖФ с ФИАС {fiasGroup.Key.HomeFias} - выгрузка завершена.");
                            }
                        }
                        catch (Exception ex)
                        {
                            OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                            OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                        }
                    }
                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Pushes utility and extra services for every MOSERVICE house group into each matching
        /// managed object, then tries to move the agreement to running status.
        /// </summary>
        public void SynhronizeObjectServices()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка Коммунальных и дополнительных услуг для ОЖФ");

            var watchedHouseList = Set.GetRows("MOSERVICE");
            if (IsDemoMode)
            {
                // Demo mode keeps only rows for the first FIAS in FiasHouseList.
                watchedHouseList = Set.GetRows("MOSERVICE", "MOSERVICE_HOMEFIAS", FiasHouseList.FirstOrDefault());
            }
            // Keys are the FIAS and address pair, so one FIAS with two different address strings
            // yields two groups, each sent separately.
            var foundRowsFiasGroups = watchedHouseList.GroupBy(p => new { HomeFias = DataBase.GetDBValue<String>("MOSERVICE_HOMEFIAS", p), Address = DataBase.GetDBValue<String>("MOSERVICE_HOMEADDRESS", p) }).Distinct();
            var helper = new ProfileDataHelper(this);
            // GetAgreementList is called once here. The status filter and the flattening into
            // managed object and agreement pairs are lazy, so they are re-evaluated by the ToList
            // in each group.
            var agreementList = Service.GetAgreementList().Where(p => p.AgreementStatus == ManagementAgreementStatus.APPLICATION || p.AgreementStatus == ManagementAgreementStatus.Unknown || p.AgreementStatus == ManagementAgreementStatus.REVIEWED || p.AgreementStatus == ManagementAgreementStatus.RUNNING).Distinct().SelectMany(p => p.ManagedObjectList.Select(mo => new { MO = mo, Agreement = p }));

            foreach (var fiasGroup in foundRowsFiasGroups)
            {
                try
                {
                    var dataServices = new DataObjectServices(helper, fiasGroup);
                    if (!string.IsNullOrEmpty(fiasGroup.Key.Address))
                    {
                        OnLog($@"Коммунальные и дополнительные услуги для ОЖФ по адресу {fiasGroup.Key.Address} - начало выгрузки...");
                    }
                    else
                    {
                        OnLog($@"Коммунальные и дополнительные услуги для ОЖФ с ФИАС {fiasGroup.Key.HomeFias} - начало выгрузки...");
                    }
                    foreach (var grp in agreementList.Where(p => p.MO.FiasHouseAddress.HouseRef.Code == dataServices.HomeFias).ToList())
                    {
                        try
                        {
                            if (grp == null)
                            {
                                throw new Exception("В объектах управления не найден дом с ФИАС " + dataServices.HomeFias);
                            }
                            var currentAgreement = grp.Agreement;
                            // Skips an agreement when the extra service list, or the utility
                            // service list, is present but has no entry marked as envisaged by the
                            // managing contract. For example, three extra services with none
                            // marked cause a skip even if utility services are marked. A null list
                            // gives a null count, which does not equal 0, so it never causes a
                            // skip.
                            if (dataServices.AdditionalServiceList?.Count(p => p.IsEnvisagedByManagingContract) == 0 || dataServices.MunicipalServiceList?.Count(p => p.IsEnvisagedByManagingContract) == 0)
                            {
                                OnLog($"Коммунальные и Дополнительные услуги для ОЖФ - Период договора {currentAgreement.EffectiveDate} - {currentAgreement.EndDate} неподходи", true, LogLevel.Debug);
                                continue;
                            }
                            // Fetches the full agreement, builds the edit data for this managed
                            // object, sends it, calls Update through the helper, and only then
                            // tries to change the status to running. A failure at any step is
                            // caught below, skipping the later steps for this agreement.
                            AgreementData.AgreementData Data = Service.GetAgreement(currentAgreement);
                            var agreementStatus = Data.AgreementStatus;
                            var data = dataServices.GetCreateData(grp.MO, Data);
                            this.Service.ManageObjectEdit(data);
                            Data.Update(helper);
                            TryChangeAgreementStatus(Data, ManagementAgreementStatus.RUNNING);
                            if (!string.IsNullOrEmpty(fiasGroup.Key.Address))
                            {
                                OnLog($@"Коммунальные и дополнительные услуги для ОЖФ по адресу {fiasGroup.Key.Address} - выгрузка завершена.");
                            }
                            else
                            {
                                OnLog($@"Коммунальные и дополнительные услуги для ОЖФ с ФИАС {fiasGroup.Key.HomeFias} - выгрузка завершена.");
                            }
                        }
                        catch (Exception ex)
                        {
                            OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                            OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                        }
                    }
                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Syncs the extra services catalog through DataAdditionalServices. There is no catch here,
        /// so an exception from Synchronize reaches the caller and the completion message is not
        /// logged.
        /// </summary>
        public void SynchronizeAdditionalServices()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка Справочника дополнительных услуг");


            OnLog(string.Empty, false);
            OnLog("Дополнительные услуги - начало выгрузки...");
            var data = new DataAdditionalServices(new ProfileDataHelper(this));
            data.Synchronize();
            OnLog($"Дополнительные услуги - выгрузка завершена.");
        }
        
        /// <summary>
        /// Syncs the utility services catalog through DataMunicipalServices. As with extra
        /// services, an exception escapes to the caller.
        /// </summary>
        public void SynchronizeMunicipalServices()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка Справочника Коммунальных услуг");
            OnLog(string.Empty, false);
            OnLog("Коммунальные услуги - начало выгрузки...");
            var data = new DataMunicipalServices(new ProfileDataHelper(this));
            data.Synchronize();
            OnLog($"Коммунальные услуги - выгрузка завершена.");
        }

        /// <summary>
        /// Imports organization works row by row from MKDCOMPLETEWORKTYPEG. A failed row is logged
        /// and the loop continues.
        /// </summary>
        public void SynchronizeOrganizationWorks()
        {
            OnLog(string.Empty);
            OnLog("Выгрузка Справочника работ и услуг организации");
            OnLog(string.Empty, false);
            OnLog("Работы и услуги организации - начало выгрузки...");

            // Rows are sorted by the string form of MKDCOMPLETEWORKTYPEG_UPPER before import.
            // Convert.ToString turns null into an empty string, which sorts first.
            foreach (var row in Set.GetRows("MKDCOMPLETEWORKTYPEG").OrderBy(p => Convert.ToString(p["MKDCOMPLETEWORKTYPEG_UPPER"])).ToList())
            {
                try
                {
                    // A new helper is created for each row, so no helper state carries over
                    // between rows.
                    var helper = new ProfileDataHelper(this);
                    helper.ImportOrganizationWork(row);
                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
            OnLog($"Работы и услуги организации - выгрузка завершена.");
        }
    }
}
