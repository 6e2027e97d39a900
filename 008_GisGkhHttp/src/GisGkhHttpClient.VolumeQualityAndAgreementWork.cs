/*
 * Pushes locally held data to the GIS housing service through the client's Service wrapper:
 * volume-and-quality information per agreement, house and month, service breaks, consumer appeals,
 * service agreements and their acts. Each import reads rows from Set by table name, and in demo
 * mode narrows them to rows linked to the first house in FiasHouseList. It then groups or iterates
 * those rows and passes each unit to ProfileDataHelper or to Service calls. Breaks and appeals are
 * grouped by agreement and by the month of their date, and each month is cleared before its rows
 * are imported. Progress and errors go through OnLog; the break, agreement and act imports catch
 * errors per item and continue, while the volume-quality and appeal imports let an exception end
 * the run.
 */
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation;
using GisGkhHttp.Data;
using GisGkhHttp.Data.QualityAndVolume;
using GisGkhHttp.Model.AgreementWork;
using HtmlAgilityPack;
using FenveVik.Export;
using FenveVik.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
    /// <summary>
    /// Клиент ГИС ЖКХ
    /// </summary>
    public partial class GisGkhHttpClient
    {
        #region Импорт Информации об объеме и качестве коммунальных ресурсов и услуг
        /// <summary>
        /// Импорт Информации об объеме и качестве коммунальных ресурсов и услуг
        /// </summary>
        public void ImportVolumeAndQuality()
        {
            OnLog(string.Empty, true);

            OnLog("Выгрузка Информации об объеме и качестве коммунальных ресурсов и услуг");

            // VMS and IQPS rows are read separately and their keys merged below, so a house and
            // month that has rows in only one of the two tables is still processed.
            var vms = Set.GetRows("VMS");
            var iqps = Set.GetRows("IQPS");

            // Only the group keys (agreement, month, year, house FIAS code) are used below; the
            // grouped rows themselves are not passed on.
            var listVms = vms.GroupBy(p => new
            {
                AgreementNumber = DataBase.GetDBValue<string>("AGREEMENT_ID", p),
                Month = DataBase.GetDBValue<int>("VMS_MONTH", p),
                Year = DataBase.GetDBValue<int>("VMS_YEAR", p),
                HomeFias = DataBase.GetDBValue<string>("VMS_HOMEFIAS", p),
            });

            var listIQPS = iqps.GroupBy(p => new
            {
                AgreementNumber = DataBase.GetDBValue<string>("AGREEMENT_ID", p),
                Month = DataBase.GetDBValue<int>("IQPS_MONTH", p),
                Year = DataBase.GetDBValue<int>("IQPS_YEAR", p),
                HomeFias = DataBase.GetDBValue<string>("IQPS_HOMEFIAS", p),
            });

            // Tuple order is agreement, house, month, year; Item2 is what the demo filter tests,
            // and the whole tuple is handed to DataQualityAndVolumeContext.
            List<Tuple<string, string, int, int>> groupRow = new List<Tuple<string, string, int, int>>();

            foreach (var gr in listVms)
            {
                groupRow.Add(Tuple.Create(gr.Key.AgreementNumber, gr.Key.HomeFias, gr.Key.Month, gr.Key.Year));
            }

            foreach (var gr in listIQPS)
            {
                groupRow.Add(Tuple.Create(gr.Key.AgreementNumber, gr.Key.HomeFias, gr.Key.Month, gr.Key.Year));
            }

            // Tuples compare by value, so a key found in both tables collapses to one entry, e.g.
            // ("A1", "h", 3, Y) from VMS and from IQPS becomes a single item processed once.
            groupRow = groupRow.Distinct().ToList();

            if (IsDemoMode)
            {
                // Demo mode keeps only keys for the first house in FiasHouseList; if that list is
                // empty, FirstOrDefault gives null and only keys whose house is null remain.
                groupRow = groupRow.Where(w => w.Item2 == FiasHouseList.FirstOrDefault()).ToList();
            }

            // One helper, built with no file path helper, is shared by every key in the loop.
            var profileDataHelper = new ProfileDataHelper(this, null);

            foreach (var g in groupRow)
            {
                // The context is built from the key tuple; its AgreementID, Month, Year and
                // HomeFias drive every lookup that follows.
                var volumeAndQuality = new DataQualityAndVolumeContext(profileDataHelper, g);


                var currentAgreement = GetAgreementInfo(volumeAndQuality.AgreementID);

                OnLog($"Информация об объеме и качестве,  договор управления №\"{currentAgreement.Number}\", Период \"{volumeAndQuality.Month}-{volumeAndQuality.Year}\", Фиас \"{volumeAndQuality.HomeFias}\"  - начало выгрузки...");

                // The full information list for all houses is fetched and filtered to this
                // agreement's Guid; SingleOrDefault throws if the service returns more than one
                // entry for that Guid.
                var info = Service.GetPublicServiceVolumeAndQualityInformationList(FiasHouseList, null)
                        .Where(p => p.AgreementInfo.Guid == currentAgreement.Guid)
                        .SingleOrDefault();

                // When no entry exists yet, one is added and the list is fetched again, because
                // the new entry's Guid is only known from the service's reply.
                if (info == null)
                {
                    Service.AddPublicServiceVolumeAndQualityInformation(new PublicServiceVolumeAndQualityInformationAdd()
                    {
                        AgreementInfo = currentAgreement
                    });

                    info = Service.GetPublicServiceVolumeAndQualityInformationList(FiasHouseList, null)
                        .Where(p => p.AgreementInfo.Guid == currentAgreement.Guid)
                        .SingleOrDefault();
                }
                // First day of the key's month; only its Month and Year are compared with the
                // registration periods.
                var period = new DateTime(volumeAndQuality.Year, volumeAndQuality.Month, 1);
                var registrationPeriods = Service.GetRegistrationPeriods(info.Guid, 100);
                GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.RegistrationPeriodInfo currentRegistrationPeriod;
                // A period already registered for this month and year is reused; otherwise one is
                // added and the list reread, and Single then requires exactly one match.
                if (registrationPeriods.Any(p => p.PeriodMonth.Value.Month == period.Month && p.PeriodMonth.Value.Year == period.Year))
                {
                    currentRegistrationPeriod = registrationPeriods.Where(p => p.PeriodMonth.Value.Month == period.Month && p.PeriodMonth.Value.Year == period.Year).Single();
                }
                else
                {
                    Service.AddRegistrationPeriod(info.Guid, new DateTime(volumeAndQuality.Year, volumeAndQuality.Month, 1));
                    currentRegistrationPeriod = Service.GetRegistrationPeriods(info.Guid, 100)
                        .Where(p => p.PeriodMonth.Value.Month == period.Month && p.PeriodMonth.Value.Year == period.Year)
                        .Single();
                }
                // Houses of the chosen period; the one whose address FIAS code equals the key's
                // house is the one edited.
                var houseList = Service.GetVolumeQualityHouses(info.Guid, currentRegistrationPeriod.Guid, 100);

                var currentHouse = houseList.Where(p => p.Address.HouseRef.Code == volumeAndQuality.HomeFias).SingleOrDefault();

                // A missing house is not created here: the exception is not caught in this method,
                // so it stops every remaining key.
                if (currentHouse == null)
                {
                    throw new Exception($"Для договора управления №\"{currentAgreement.Number}\" с периодом \"{volumeAndQuality.Month}-{volumeAndQuality.Year}\" не найден дом с ФИАС \"{volumeAndQuality.HomeFias}\"");
                }

                // The context builds the house payload from the remote house record, and it is
                // sent as a one-element array.
                var _currentHouse = volumeAndQuality.GetCreateData(currentHouse);

                Service.EditVolumeQualityHouse(info.Guid, new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.HouseEditInfo()
                {
                    Houses = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.HouseInfo[] { _currentHouse }
                });

                OnLog($"Информация об объеме и качестве,  договор управления №\"{currentAgreement.Number}\", Период \"{volumeAndQuality.Month}-{volumeAndQuality.Year}\", Фиас \"{volumeAndQuality.HomeFias}\"  - выгрузка завершена.");
            }
        }
        #endregion

        #region Импорт Перерывов предоставления коммунальных ресурсов и услуг
        /// <summary>
        /// Импорт Перерывов предоставления коммунальных ресурсов и услуг
        /// </summary>
        public void ImportVolumeAndQualityBreaks()
        {
            OnLog(string.Empty, true);

            OnLog("Выгрузка Перерывов коммунальных услуг");

            // All BREAK rows are used unless demo mode replaces the list below.
            var tables = Set.GetRows("BREAK").ToList();

            if (IsDemoMode)
            {
                // Demo mode starts from BREAKCO link rows for the first house, takes their
                // BREAK_ID values and collects the matching BREAK rows.
                var breakCoLogin = Set.GetRows("BREAKCO", new object[]
                    {
                        "BREAKCO_HOMEFIAS", FiasHouseList.FirstOrDefault()
                    });

                tables = new List<DBSetExtension.DBRow>();

                foreach (var row in breakCoLogin)
                {
                    var breaks = Set.GetRows("BREAK", new object[]
                    {
                        "BREAK_ID", row["BREAK_ID"].ToString()
                    });

                    if (breaks.Count == 0)
                    {
                        continue;
                    }

                    foreach (var _break in breaks)
                    {
                        // A break already collected with the same agreement and start date text is
                        // skipped, so a break linked to the house more than once is imported once.
                        var checkCount = tables
                            .Where(w => w["AGREEMENT_ID"].ToString() == _break["AGREEMENT_ID"].ToString()
                                     && w["BREAK_STARTDATE"].ToString() == _break["BREAK_STARTDATE"].ToString()
                                     && w["BREAK_STARTDATE"].ToString() == _break["BREAK_STARTDATE"].ToString())
                            .Count();

                        if (checkCount == 0)
                        {
                            tables.Add(_break);
                        }
                    }
                }
            }

            // Groups by agreement and the month and year of the start date; e.g. breaks for
            // agreement A starting on the 5th and 28th of March of one year form the single group
            // (A, 3, year).
            var groupRow = tables.GroupBy(p => new
            {
                AgreementID = DataBase.GetDBValue<string>("AGREEMENT_ID", p),
                Month = DataBase.GetDBValue<DateTime>("BREAK_STARTDATE", p).Month,
                Year = DataBase.GetDBValue<DateTime>("BREAK_STARTDATE", p).Year
            });

            foreach (var _group in groupRow)
            {
                // Each group has its own try block, so a failing group is logged and the next
                // group still runs.
                try
                {
                    var currentAgreement = GetAgreementInfo(_group.Key.AgreementID);

                    OnLog(string.Empty, false);

                    OnLog($"Перерывы для договора {currentAgreement.Number} за период {_group.Key.Month}.{_group.Key.Year} - начало выгрузки...");

                    var profileDataHelper = new ProfileDataHelper(this, null);

                    // Called once per agreement and month, before any row of that group is
                    // imported.
                    profileDataHelper.ClearBreakPeriod(currentAgreement, _group.Key.Month, _group.Key.Year);

                    foreach (var row in _group)
                    {
                        profileDataHelper.ImportBreak(row, currentAgreement);
                    }

                    OnLog($"Перерывы для договора {currentAgreement.Number} за период {_group.Key.Month}.{_group.Key.Year} - выгрузка завершена.");
                }
                catch (Exception e)
                {
                    OnLog($"ОШИБКА ВЫГРУЗКИ: {e.Message}", false);

                    OnLog($"ПОДРОБНЕЕ ОБ ОШИБКИ: {Environment.NewLine}{e.StackTrace}", false, logLevel: LogLevel.Status);
                }
            }
        }
        #endregion

        #region Импорт Обращений потребителей
        /// <summary>
        /// Импорт Обращений потребителей
        /// </summary>
        public void ImportAppeals()
        {
            OnLog(string.Empty, true);

            OnLog("Выгрузка Обращений потребителей");

            // Keyed by the current user's INN and shared by every group's helper; unlike the break
            // import, appeal helpers receive it.
            var gisGkhFilePathHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            var tables = Set.GetRows("APPEAL").ToList();

            if (IsDemoMode)
            {
                // Demo mode mirrors the break import: APPEALCO link rows for the first house give
                // APPEAL_ID values, and APPEAL rows are collected once per agreement and appeal
                // date text.
                var breakCoLogin = Set.GetRows("APPEALCO", new object[]
                    {
                        "APPEALCO_HOMEFIAS", FiasHouseList.FirstOrDefault()
                    });

                tables = new List<DBSetExtension.DBRow>();

                foreach (var row in breakCoLogin)
                {
                    var appeals = Set.GetRows("APPEAL", new object[]
                    {
                        "APPEAL_ID", row["APPEAL_ID"].ToString()
                    });

                    if (appeals.Count == 0)
                    {
                        continue;
                    }

                    foreach (var appeal in appeals)
                    {
                        var checkCount = tables
                            .Where(w => w["AGREEMENT_ID"].ToString() == appeal["AGREEMENT_ID"].ToString()
                                     && w["APPEAL_DATE"].ToString() == appeal["APPEAL_DATE"].ToString()
                                     && w["APPEAL_DATE"].ToString() == appeal["APPEAL_DATE"].ToString())
                            .Count();

                        if (checkCount == 0)
                        {
                            tables.Add(appeal);
                        }
                    }
                }
            }


            // Groups by agreement and the month and year of APPEAL_DATE, in the same way as
            // breaks.
            var groupRow = tables.GroupBy(p => new
            {
                AgreementID = DataBase.GetDBValue<string>("AGREEMENT_ID", p),
                Month = DataBase.GetDBValue<DateTime>("APPEAL_DATE", p).Month,
                Year = DataBase.GetDBValue<DateTime>("APPEAL_DATE", p).Year
            });

            // No try block here, so an exception in one group ends the import of every remaining
            // group.
            foreach (var _group in groupRow)
            {
                var currentAgreement = GetAgreementInfo(_group.Key.AgreementID);

                OnLog(string.Empty, false);

                OnLog($"Обращения для договора {currentAgreement.Number} за период {_group.Key.Month}.{_group.Key.Year} - начало выгрузки...");

                var profileDataHelper = new ProfileDataHelper(this, gisGkhFilePathHelper);

                // The period is cleared once per agreement and month, before the group's appeals
                // are imported.
                profileDataHelper.ClearAppealPeriod(currentAgreement, _group.Key.Month, _group.Key.Year);

                foreach (var row in _group)
                {
                    profileDataHelper.ImportAppeal(row, currentAgreement);
                }

                OnLog($"Обращения для договора {currentAgreement.Number} за период {_group.Key.Month}.{_group.Key.Year}  - выгрузка завершена.");
            }
        }
        #endregion

        #region Импорт Договоров оказания услуг
        /// <summary>
        /// Импорт Договоров оказания услуг
        /// </summary>
        public void ImportAgreementWork()
        {
            OnLog(string.Empty, true);

            OnLog("Выгрузка Договоров оказания услуг");

            var gisGkhFilePathHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            var tables = Set.GetRows("AGREEMENTWORK").ToList();

            // Demo mode takes AGREEMENTWORKCO link rows for the first house, loads AGREEMENTWORK
            // rows by their AGREEMENTWORKCO_NUMBER, and adds each agreement once by
            // AGREEMENTWORK_ID.
            if (IsDemoMode)
            {
                tables = new List<DBSetExtension.DBRow>();

                foreach (var row in Set.GetRows("AGREEMENTWORKCO", new object[]
                    {
                        "AGREEMENTWORKCO_HOMEFIAS", FiasHouseList.FirstOrDefault()
                    }))
                {
                    var agreementWorks = Set.GetRows("AGREEMENTWORK", new object[]
                    {
                        "AGREEMENTWORK_NUMBER", row["AGREEMENTWORKCO_NUMBER"]
                    });

                    if (agreementWorks.Count == 0)
                    {
                        continue;
                    }

                    foreach (var agreementWork in agreementWorks)
                    {
                        var checkCount = tables
                            .Where(w => w["AGREEMENTWORK_ID"].ToString() == agreementWork["AGREEMENTWORK_ID"].ToString())
                            .Count();

                        if (checkCount == 0)
                        {
                            tables.Add(agreementWork);
                        }
                    }
                }
            }

            // The remote agreement list is fetched once, before the loop, and the same list is
            // given to every row's import.
            var agreementWorkList = Service.GetAgreementWorkList(FiasHouseList);

            // count starts at 1 and is formatted before it is incremented, so the first of five
            // rows logs "(1/5)".
            int count = 1;

            foreach (var row in tables)
            {
                // Each row is imported in its own try block, so one failing agreement is logged
                // and the rest continue.
                try
                {
                    OnLog(string.Empty, false);

                    OnLog($"({count++}/{tables.Count}) Выгрузка \"Договор оказания услуг\"");

                    // A new helper is created for each row, sharing only the client and the file
                    // path helper.
                    var profileDataHelper = new ProfileDataHelper(this, gisGkhFilePathHelper);

                    profileDataHelper.ImportAgreementWork(row, agreementWorkList);
                }
                catch (Exception e)
                {
                    OnLog($"ОШИБКА ВЫГРУЗКИ: {e.Message}", false);

                    OnLog($"ПОДРОБНЕЕ ОБ ОШИБКИ: {Environment.NewLine}{e.StackTrace}", false, logLevel: LogLevel.Status);
                }
            }
        }
        #endregion

        #region Импорт Актов договоров оказания услуг
        /// <summary>
        /// Импорт Актов договоров оказания услуг
        /// </summary>
        public void ImportAgreementWorkActs()
        {
            OnLog(string.Empty, true);

            OnLog("Выгрузка Актов договоров оказания услуг");

            var gisGkhFilePathHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            var tables = Set.GetRows("AGREEMENTWORKACT").ToList();

            if (IsDemoMode)
            {
                // Demo mode walks three levels: link rows for the first house, then agreements
                // with the linked number, then acts with that agreement's AGREEMENTWORK_ID.
                tables = new List<DBSetExtension.DBRow>();

                foreach (var work in Set.GetRows("AGREEMENTWORKCO", new object[]
                    {
                        "AGREEMENTWORKCO_HOMEFIAS", FiasHouseList.FirstOrDefault()
                    }))
                {
                    foreach (var row in Set.GetRows("AGREEMENTWORK", new object[]
                    {
                        "AGREEMENTWORK_NUMBER", work["AGREEMENTWORKCO_NUMBER"]
                    }))
                    {
                        var agreementWorks = Set.GetRows("AGREEMENTWORKACT", new object[]
                        {
                            "AGREEMENTWORK_ID", row["AGREEMENTWORK_ID"]
                        }).ToList();

                        if (agreementWorks.Count == 0)
                        {
                            continue;
                        }

                        foreach (var agreementWork in agreementWorks)
                        {
                            // An act already collected with the same AGREEMENTWORKACT_ID is
                            // skipped, so an act reached through several links is imported once.
                            var checkCount = tables
                                .Where(w => w["AGREEMENTWORKACT_ID"].ToString() == agreementWork["AGREEMENTWORKACT_ID"].ToString())
                                .Count();

                            if (checkCount == 0)
                            {
                                tables.Add(agreementWork);
                            }
                        }
                    }
                }
            }

            // The agreement list is fetched once and passed to every act's import.
            var agreementWorkList = Service.GetAgreementWorkList(FiasHouseList);

            int count = 1;

            foreach (var row in tables)
            {
                // Each act is imported in its own try block, so a failure is logged with its stack
                // trace and the next act still runs.
                try
                {
                    OnLog(string.Empty, false);

                    OnLog($"({count++}/{tables.Count}) Выгрузка \"Акт договора оказания услуг\"");
                    
                    var profileDataHelper = new ProfileDataHelper(this, gisGkhFilePathHelper);

                    profileDataHelper.ImportAgreementWorkAct(row, agreementWorkList);
                }
                catch (Exception e)
                {
                    OnLog($"ОШИБКА ВЫГРУЗКИ: {e.Message}", false);

                    OnLog($"ПОДРОБНЕЕ ОБ ОШИБКИ: {Environment.NewLine}{e.StackTrace}", false, logLevel: LogLevel.Status);
                }
            }
        }
        #endregion
    }
}
