/*
 * Uploads house-management data from local dataset tables to the remote service, and pulls the
 * organization's work catalog back into a local table. Each import method reads rows with
 * Set.GetRows. In demo mode it keeps only rows for the first FIAS house in FiasHouseList. It then
 * groups the rows by house and period and looks up each house in GetHouseList, where it must have
 * HouseType code "1". Context classes and ProfileDataHelper turn each group into request objects,
 * which are sent through Service. Progress and failures are written through OnLog, and
 * ExportCustomNsi runs three catalog exports one after another.
 */
using GisGkhHttp.Data;
using GisGkhHttp.Data.HouseManagment;
using GisGkhHttp.Data.NsiCustom;
using GisGkhHttp.Data.OrganizationWork;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Nsi;
using FenveVik.AppSettings;
using FenveVik.Export;
using FenveVik.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DBSetExtension;


namespace GisGkhHttp
{
    public partial class GisGkhHttpClient
    {
        #region Методы публичные
        /// <summary>
        /// Uploads each work-list row on its own. The house list and the organization works are
        /// fetched once before the loop and shared by every row. The try/catch sits inside the
        /// loop, so a failing row is logged and the next row is still processed.
        /// </summary>
        public void ImportWorkLists()
        {
            this.OnLog(string.Empty);
            this.OnLog("Выгрузка Перечней работ и услуг для ОЖФ");
            var workLists = Set.GetRows("MKDWORKLIST");
            if (this.IsDemoMode)
            {
                // In demo mode the rows are re-read, keeping only those whose MKDWORKLIST_HOMEFIAS
                // matches the first entry of FiasHouseList.
                workLists = Set.GetRows("MKDWORKLIST", "MKDWORKLIST_HOMEFIAS", this.FiasHouseList.FirstOrDefault());
            }

            // The counter starts at 1 and is post-incremented inside the message, so with five
            // rows the third one logs "(3/5)".
            int counter = 1;
            var houseInfo = GetHouseList();
            var orgWorkData = Service.GetOrganizationWorks();
            foreach (var workListRow in workLists)
            {
                try
                {
                    this.OnLog(string.Empty, false, LogLevel.EverythingButDebug);
                    this.OnLog(string.Format("({0}/{1}) Выгрузка \"Перечень работ/услуг\"", counter++, workLists.Count));

                    //Вызываем выгрузку
                    var helper = new ProfileDataHelper(this, null);
                    // A fresh ProfileDataHelper is built for every row, with null as its second
                    // argument.
                    helper.ImportWorkList(workListRow, houseInfo, orgWorkData);
                }
                catch (Exception ex)
                {
                    this.OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                    // The message is logged at the default level, but the stack trace only at
                    // Debug level.
                    this.OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Sends one work plan per group of house FIAS, month and year. For each group it resolves
        /// the house, picks the single approved work list whose period covers that month and year,
        /// and reads the plan already stored for that list and year. If the remote plan is equal to
        /// the local data, the group is skipped. Otherwise it is sent through WorkPlanAddOrEdit.
        /// One try/catch wraps the whole loop, so the first exception ends all remaining groups.
        /// </summary>
        public void ImportWorkPlans()
        {
            this.OnLog(string.Empty);
            this.OnLog("Выгрузка Плана работ и услуг организации");
            try
            {
                var workPlanRows = this.Set.GetRows("MKDWORKPLAN");
                if (this.IsDemoMode)
                {
                    workPlanRows = this.Set.GetRows("MKDWORKPLAN", "MKDWORKPLAN_HOMEFIAS", this.FiasHouseList.FirstOrDefault());
                }

                // The key is an anonymous type, so it is compared by value: all rows with the same
                // FIAS, month 3 and the same year form one group.
                var agrGroups = from x in workPlanRows
                                group x by new
                                {
                                    HomeFias = x.GetDBValue<string>("MKDWORKPLAN_HOMEFIAS"),
                                    Month = x.GetDBValue<int?>("MKDWORKPLAN_MONTH"),
                                    Year = x.GetDBValue<int?>("MKDWORKPLAN_YEAR")
                                };

                var houseInfo = this.GetHouseList();
                foreach (var workPlanRowsByYear in agrGroups)
                {
                    this.OnLog(string.Empty, false, LogLevel.EverythingButDebug);
                    this.OnLog(string.Format("План работ и услуг - начало выгрузки за {0}.{1} ...", workPlanRowsByYear.Key.Month, workPlanRowsByYear.Key.Year));
                    var helper = new ProfileDataHelper(this, null);

                    //создаем временный объект куда данные по запросу будем складывать
                    var currentData = new DataWorkPlanContext(helper, workPlanRowsByYear);

                    //для создания плана работ нам нужен GUID перечня работ и МКД
                    var house = houseInfo.Where(p => p.Address.House.HouseGuid == currentData.HomeFias && p.HouseType.Code == "1")
                        .SingleOrDefault();
                    // SingleOrDefault returns null when no apartment house has this FIAS. When two
                    // houses match, it throws instead of returning.
                    if (house == null)
                    {
                        throw new Exception("Не найден Многоквартирный дом с ФИАС: \"" + currentData.HomeFias + "\"");
                    }

                    var workListResult = Service.GetWorkLists(currentData.GetWorkListRequest(house), 100);
                    // An approved list is kept only if its period contains the group's year and
                    // month. Two approved lists covering the same period make SingleOrDefault
                    // throw.
                    var workList = workListResult.Items.Where(p => p.Status == WorkListStatus.APPROVED && p.Period.IsInRange(workPlanRowsByYear.Key.Year, workPlanRowsByYear.Key.Month))
                        .SingleOrDefault();
                    if (workList == null)
                    {
                        throw new Exception("Не найден многоквартирный дом с ФИАС: " + currentData.HomeFias);
                    }

                    // The lookup uses only the list Guid and the year. The group's month is not
                    // part of this request.
                    var workPlanRequest = new WorkPlanRequest();
                    workPlanRequest.WorkListGuid = workList.Guid;
                    workPlanRequest.Year = workPlanRowsByYear.Key.Year;
                    var workPlanResult = Service.GetWorkPlans(workPlanRequest);
                    if (workPlanResult.WorkPlan != null)
                    {
                        var existingData = new DataWorkPlanContext(helper, workPlanResult.WorkPlan);
                        // The local context and a context built from the remote plan are compared
                        // through DataWorkPlanContext.Equals. When they are equal, nothing is sent
                        // for this group.
                        if (currentData.Equals(existingData))
                        {
                            this.OnLog(string.Format("План работ и услуг за {0}.{1} - соответсвует объекту в ГИС ЖКХ.", workPlanRowsByYear.Key.Month, workPlanRowsByYear.Key.Year));
                            continue;
                        }

                        var workPlan = currentData.GetCreateData(workList, workPlanRowsByYear.Key.Year);
                        // The update branch differs from the create branch only in copying the
                        // remote plan's Guid and LastUpdateDate onto the new data before it is
                        // sent.
                        workPlan.Guid = workPlanResult.WorkPlan.Guid;
                        workPlan.LastUpdateDate = workPlanResult.WorkPlan.LastUpdateDate;
                        Service.WorkPlanAddOrEdit(workPlan);
                    }
                    else
                    {
                        var workPlan = currentData.GetCreateData(workList, workPlanRowsByYear.Key.Year);
                        Service.WorkPlanAddOrEdit(workPlan);
                    }

                    this.OnLog(string.Format("План работ и услуг - выгрузка за {0}.{1} завершена.", workPlanRowsByYear.Key.Month, workPlanRowsByYear.Key.Year));
                }
            }
            catch (Exception ex)
            {
                this.OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                this.OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
            }
        }

        /// <summary>
        /// Sends work fixations for every distinct house and period found in either the planned or
        /// the unplanned table. An INN must be set before anything is read. The house list, the
        /// organization works and the helpers are all built once and shared by every set. A single
        /// try/catch wraps the loop, so one missing house stops every remaining set.
        /// </summary>
        public void ImportFixedWorks()
        {
            this.OnLog(string.Empty);
            this.OnLog("Выгрузка Фиксации работ и услуг организации");
            try
            {
                if (string.IsNullOrEmpty(this.Settings.INN))
                {
                    throw new Exception("Для выгрузки \"Фиксация работ и услуг\" должен быть заполнен ИНН");
                }

                var workFixPlanRows = this.Set.GetRows("MKDWORKFIXPLAN");
                if (this.IsDemoMode)
                {
                    workFixPlanRows = this.Set.GetRows("MKDWORKFIXPLAN", "MKDWORKFIX_HOMEFIAS", this.FiasHouseList.FirstOrDefault());
                }

                var agrGroups = from x in workFixPlanRows
                                group x by new
                                {
                                    HomeAddress = x.GetDBValue<string>("MKDWORKFIX_HOMEADDRESS"),
                                    HomeFias = x.GetDBValue<string>("MKDWORKFIX_HOMEFIAS"),
                                    Month = x.GetDBValue<int?>("MKDWORKFIX_MONTH"),
                                    Year = x.GetDBValue<int?>("MKDWORKFIX_YEAR")
                                };

                // Unplanned rows are read without the demo-mode FIAS filter that the planned rows
                // get.
                var workFixUnPlanRows = this.Set.GetRows("MKDWORKFIXUNPLAN");
                var agrGroupsUnPlan = from x in workFixUnPlanRows
                                      group x by new
                                      {
                                          HomeAddress = x.GetDBValue<string>("MKDWORKFIX_HOMEADDRESS"),
                                          HomeFias = x.GetDBValue<string>("MKDWORKFIX_HOMEFIAS"),
                                          Month = x.GetDBValue<int?>("MKDWORKFIX_MONTH"),
                                          Year = x.GetDBValue<int?>("MKDWORKFIX_YEAR")
                                      };

                //выгружать все дома будем для проверки что дом есть в Гис и он многоквартирный те HouseType in (1)
                var konstituentsSets = new List<Tuple<string, string, int?, int?>>();
                foreach (var group in agrGroups)
                {
                    konstituentsSets.Add(Tuple.Create(group.Key.HomeAddress, group.Key.HomeFias, group.Key.Month, group.Key.Year));
                }
                foreach (var group in agrGroupsUnPlan)
                {
                    konstituentsSets.Add(Tuple.Create(group.Key.HomeAddress, group.Key.HomeFias, group.Key.Month, group.Key.Year));
                }

                // Tuple equality is by value, so a set (address, FIAS, month 3, year) present in
                // both tables stays as one entry and is sent only once.
                konstituentsSets = konstituentsSets.Distinct().ToList();

                //загружаем списки для дальнейшей работы с ними
                var houseInfo = this.GetHouseList();
                //для создания фиксации нам нужны GUID работ
                var orgWorkData = this.Service.GetOrganizationWorks();

                // Both helpers are built from the INN checked above, and one instance of each
                // serves every set in the loop.
                var helper = new GisGkhFilePathHelper(this.Settings.INN);
                var profileDataHelper = new ProfileDataHelper(this, helper);

                this.OnLog(string.Empty, false, LogLevel.EverythingButDebug);
                foreach (var konstituentSet in konstituentsSets)
                {
                    //создаем временный объект куда данные по запросу будем складывать
                    var currentData = new DataWorkFixContext(profileDataHelper, konstituentSet);
                    this.OnLog(string.Format("Фиксация работ и услуг за период \"{0}.{1}\" - начало выгрузки...", currentData.PeriodMonth, currentData.PeriodYear));

                    //для создания фиксации нам нужен GUID дома (МКД выгружать нет смысла, т.к это те дома за которые мы отвечаем как организация)
                    var house = houseInfo.Where(p => p.Address.House.HouseGuid == currentData.HomeFias && p.HouseType.Code == "1").SingleOrDefault();
                    if (house == null)
                    {
                        throw new Exception("Не найден Многоквартирный дом с ФИАС: \"" + currentData.HomeFias + "\"");
                    }

                    // The fixation is built from the resolved house and the organization works
                    // fetched before the loop. The same WorkFixAddOrEdit call is made whether a
                    // fixation already exists remotely or not.
                    var fix = currentData.GetCreateData(house, orgWorkData);
                    this.Service.WorkFixAddOrEdit(fix);
                    this.OnLog(string.Format("Фиксация работ и услуг за период \"{0}.{1}\" - выгрузка завершена.", currentData.PeriodMonth, currentData.PeriodYear));
                }
            }
            catch (Exception ex)
            {
                this.OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                this.OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
            }

        }

        /// <summary>
        /// Saves and approves a quality estimation for each group of house FIAS, address, month and
        /// year. Each group needs several lookups in turn: the house, then that house's reporting
        /// periods, then the one period matching the group's month and year, then the fixed works
        /// recorded for that period. Any failed lookup throws, and the shared catch ends all
        /// remaining groups.
        /// </summary>
        public void ImportQualityControls()
        {
            this.OnLog(string.Empty);
            this.OnLog("Выгрузка Оценки качества");
            try
            {
                if (string.IsNullOrEmpty(this.Settings.INN))
                {
                    throw new Exception("Для выгрузки \"Оценке качества\" должен быть заполнен ИНН");
                }

                var houseInfo = this.GetHouseList();
                var rows = this.Set.GetRows("QUALITYCONTROL");
                if (this.IsDemoMode)
                {
                    rows = this.Set.GetRows("QUALITYCONTROL", "QUALITYCONTROL_HOMEFIAS", this.FiasHouseList.FirstOrDefault());
                }

                var agrGroups = from x in rows
                                group x by new
                                {
                                    HomeFias = x.GetDBValue<string>("QUALITYCONTROL_HOMEFIAS"),
                                    HomeAddress = x.GetDBValue<string>("QUALITYCONTROL_ADDRESS"),
                                    Month = x.GetDBValue<int?>("QUALITYCONTROL_MONTH"),
                                    Year = x.GetDBValue<int?>("QUALITYCONTROL_YEAR")
                                };

                //выгружать все дома будем для проверки что дом есть в Гис и он многоквартирный те HouseType in (1)
                foreach (var agrGroup in agrGroups)
                {
                    // Unlike ImportFixedWorks, new helpers are created for each group here.
                    var helper = new GisGkhFilePathHelper(this.Settings.INN);
                    var profileDataHelper = new ProfileDataHelper(this, helper);

                    //создаем временный объект куда данные по запросу будем складывать
                    var currentData = new DataQualityControlContext(profileDataHelper, agrGroup);
                    this.OnLog(string.Format("Оценка качества. Фиас \"{0}\". Период \"{1}.{2}\" - начало выгрузки...",
                        currentData.HomeFias, currentData.Month, currentData.Year));

                    //для создания фиксации нам нужен GUID дома
                    var house = houseInfo.Where(p => p.Address.House.HouseGuid == currentData.HomeFias && p.HouseType.Code == "1")
                        .SingleOrDefault();
                    if (house == null)
                    {
                        throw new Exception("Не найден Многоквартирный дом с ФИАС: \"" + currentData.HomeFias + "\"");
                    }

                    //для выгрузки оценки качества нужно ReportingPeriod (по сути человек его и так должен знать)
                    //для получения Reporting нужен GUID дома
                    var reportingPeriods = this.Service.GetReportingPeriods(house.Guid);
                    // A null or empty period list is reported separately from a missing month, so
                    // the log shows which lookup failed.
                    if (reportingPeriods.Periods == null || reportingPeriods.Periods.Count() == 0)
                    {
                        throw new Exception("Для дома с ФИАС: \"" + currentData.HomeFias + "\" не найдено отчетных периодов");
                    }

                    // The match needs both month and year equal. More than one matching period
                    // makes SingleOrDefault throw.
                    var reportingPeriod = reportingPeriods.Periods.Where(p => p.Period.Month == currentData.Month && p.Period.Year == currentData.Year)
                        .SingleOrDefault();
                    if (reportingPeriod == null)
                    {
                        throw new Exception($"Не найден отчетный период \"{currentData.Month}.{currentData.Year}\"");
                    }

                    var workFixData = this.Service.GetFixingWorks(reportingPeriod.Guid);

                    var workEstimationData = currentData.GetCreateData(workFixData, reportingPeriod, house);

                    //сохраняем и подтверждаем оценку качества
                    this.Service.EstimationSave(workEstimationData);
                    // Approve is called with the same object right after Save. If Save throws,
                    // approval is never attempted.
                    this.Service.EstimationApprove(workEstimationData);
                    this.OnLog(string.Format("Оценка качества. Фиас \"{0}\". Период \"{1}.{2}\" - выгрузка завершена.",
                        currentData.HomeFias, currentData.Month, currentData.Year));
                }
            }
            catch (Exception ex)
            {
                this.OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message, false);
                this.OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
            }
        }

        /// <summary>
        /// Exports municipal services, then additional services, sharing one helper. It then calls
        /// ExportOrganizationWorks with isSave left at true, which builds its own helper.
        /// </summary>
        public void ExportCustomNsi()
        {
            var helper = new ProfileDataHelper(this, null);

            var dataMunicipalServices = new DataMunicipalServices(helper);
            dataMunicipalServices.Export();
            var dataAdditionalServices = new DataAdditionalServices(helper);
            dataAdditionalServices.Export();

            ExportOrganizationWorks();
        }

        /// <summary>
        /// Reads the "OrganizationWork" catalog with its roots and children into the listWork
        /// field. Each active item is fetched again in detail through GetOrganizationWork, one
        /// service call per item, and is wrapped together with the full catalog. Deleted and
        /// inactive items are reduced to one entry per code. When isSave is false, the result is
        /// only left in listWork for other code to read.
        /// </summary>
        public void ExportOrganizationWorks(bool isSave = true)
        {
            var helper = new ProfileDataHelper(this, null);
            listWork = new ListWork();

            string CatalogCode = "OrganizationWork";
            listWork.AllWorks = this.Service.GetOrgNsiRootsAndChilds(CatalogCode);

            //Актуальные записи
            var activeWorks = listWork.AllWorks.Where(p => ((p.Status == NsiStatus.ACTIVE))).ToList();
            listWork.ActualWorks = activeWorks.Select(p => Service.GetOrganizationWork(p.Guid, p.Code))
                .Select(p => new DataOrganizationWork(helper, p, listWork.AllWorks)).ToList();

            //найдем не актуальные
            var nonActiveWorks = listWork.AllWorks.Where(p => (p.Status == NsiStatus.DELETED || p.Status == NsiStatus.INACTIVE)).ToList();
            //перебираем не актуальные
            var tempNonActive = new List<NsiDefaultType>();
            // The code is a string, so descending order puts "3" before "2.1" before "2". Among
            // equal codes, the order from AllWorks is kept and the first one wins.
            foreach (var nonActual in nonActiveWorks.OrderByDescending(p => p.Code)) //Отсортируем по коду В первую очередь нужны дочерние с работой, а потом заполняем корни
            {
                // An inactive item is added only if its code is not yet collected and no active
                // work has the same code. A code that exists both active and deleted therefore
                // appears only among the active works.
                if (tempNonActive.Where(p => ((p.Code == nonActual.Code))).Count() == 0 && listWork.ActualWorks.Where(p => ((p.Code == nonActual.Code))).Count() == 0)
                    tempNonActive.Add(nonActual);
            }
            //создаем
            listWork.NonActualWorks = tempNonActive
                .Select(p => new DataOrganizationWork(helper, p)).ToList();

            // The MKDCOMPLETEWORKTYPEG table is cleared first, so after saving it holds only this
            // fetch. Active works are written before inactive ones. If a SaveToDB call throws
            // after the clear, Set.Save is not reached.
            if (isSave)
            {
                //очищаем таблицу
                helper.Set.ClearTables("MKDCOMPLETEWORKTYPEG");

                //Сохраняем обновленные данные
                listWork.ActualWorks.ForEach(p => p.SaveToDB());
                listWork.NonActualWorks.ForEach(p => p.SaveToDB());

                //Сохраняем БД
                Set.Save();
            }
        }
        #endregion

        #region События

        //Событие для логов
        public class LogEventArgs : EventArgs
        {
            /// <summary>
            /// The setters are internal, so only code in this assembly can fill these values.
            /// </summary>
            public string Message { get; internal set; }
            public bool IncludeTimeStamp { get; internal set; }
        }

        /// <summary>
        /// The TimeStamp argument is not used here. Every message goes to the application log
        /// system with the given level, so a DBLogger registered there records it too;
        /// writeToDb marks a result message that must reach that log, so it is sent at Info level
        /// at least.
        /// </summary>
        public void OnLog(string message, bool TimeStamp = true, LogLevel logLevel = LogLevel.EverythingButDebug, bool writeToDb = false)
        {
            // A level already at or above Info is left as it is. Only lower levels are raised.
            if (writeToDb && logLevel < LogLevel.Info) logLevel = LogLevel.Info;
            AppContextHelper.Context.LogSystem.Log(message, logLevel, "", true);
        }

        /// <summary>
        /// Setting the writer also hands it to Service when Service exists. A Service assigned
        /// later does not receive it through this setter.
        /// </summary>
        public TextWriter DebugWriter
        {
            get => _writer;
            set
            {
                _writer = value;
                if (Service != null)
                {
                    Service._writer = value;
                }
            }
        }

        #endregion

        #region Новая лицензия - Ограничения

        // Сообщения для выгрузки из демо версии
        private void WriteDemoLog()
        {
            this.OnLog("НЕ ПОДДЕРЖИВАЕТСЯ В ДЕМОНСТРАЦИОННОЙ ВЕРСИИ");
        }

        // Сообщения для выгрузки из малой версии
        private void WritePromoLog()
        {
            this.OnLog("ДОСТУПНО В ПОЛНОЙ ВЕРСИИ");
        }

        // Сообщения для выгрузки из малой или демо версии
        private void WriteLimitationLog()
        {
            // The two checks are independent, so when both flags are set both messages are logged:
            // demo first, then promo.
            if (this.IsDemoMode)
                this.WriteDemoLog();

            if (this.IsPromoMode)
                this.WritePromoLog();
        }
        #endregion

    }
}
