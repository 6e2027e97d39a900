/*
 * Builds ordered lists of ItemStep records from database rows read through DBRepository: login,
 * logout, navigation, an organization questionnaire run and a run for one apartment-building (МКД)
 * form. LoadDictionaries must run first. It fills the per-instance lookup dictionaries that turn
 * foreign-key IDs into the option texts clicked in drop-downs. Both fill methods build values
 * under a culture with a "." decimal separator and add save steps whose ItemNum grows with each
 * saved tab. They also add upload steps for files found under settings.ImportFilesPath, in folders
 * named by the firm INN and archive year.
 */
using ExampleAppWebPars;
using static ExampleAppWebPars.WebIns;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Globalization;

namespace ObmeVio
{
    /// <summary>
    /// Правила загрузки для последней версии скрипта
    /// </summary>
    class UploadRulesHelperSelenium731
    {
        /// <summary>
        /// Lookup tables keyed by each row's &lt;TABLE&gt;_ID value, filled by LoadDictionaries,
        /// with the whole database row as value so later code can read any column of it through
        /// DBRepository.GetStringValue. Until LoadDictionaries runs they stay empty. Every
        /// ContainsKey check in GetFillHouseFormSteps then misses and falls back to its default
        /// text.
        /// </summary>
        private Dictionary<long, object> dictCoatingType = new Dictionary<long, object>();
        private Dictionary<long, object> dictHomeType = new Dictionary<long, object>();
        /// <summary>
        /// Read later through TYPEWALLS_NAMEREFORMA, not a plain name column; that text becomes the
        /// option clicked under the wall_material field.
        /// </summary>
        private Dictionary<long, object> dictWallType = new Dictionary<long, object>();
        /// <summary>
        /// Not loaded from the database: LoadDictionaries adds two anonymous entries by hand, key 0
        /// with ID 2 and "нет", key 1 with ID 1 and "да".
        /// </summary>
        private Dictionary<long, object> dictBoolValues = new Dictionary<long, object>();
        /// <summary>
        /// Keyed by FIRM_ID; the suppliers tab resolves each service's FIRM_ID_RESOURCE through it
        /// to an INN, a name and extra info, and gets empty strings for an ID that is not present.
        /// </summary>
        private Dictionary<long, object> dictFirms = new Dictionary<long, object>();
        private Dictionary<long, object> dictORGN = new Dictionary<long, object>();
        private Dictionary<long, object> dictState = new Dictionary<long, object>();
        /// <summary>
        /// Read through TYPEOVERLAP_NAME; that text becomes the option clicked under floor_type.
        /// </summary>
        private Dictionary<long, object> dictTypeOverlap = new Dictionary<long, object>();
        /// <summary>
        /// Read through TYPEBASEMENT_NAME for the main[basement] drop-down on the structural
        /// elements tab.
        /// </summary>
        private Dictionary<long, object> dictTypeBaseMent = new Dictionary<long, object>();
        /// <summary>
        /// Read through MKDHEATINGTYPE_NAMEREFORMA; the text is trimmed before it is used as the
        /// heating system option.
        /// </summary>
        private Dictionary<long, object> dictHeatingType = new Dictionary<long, object>();
        /// <summary>
        /// Shared by the heating, hot water, cold water, electricity and gas blocks. Each block
        /// reads its own TYPEACCOUNTINGDEVICE_ID and, when that ID is absent here, leaves out its
        /// provisioning drop-down pair.
        /// </summary>
        private Dictionary<long, object> dictTypeAccountingDevice = new Dictionary<long, object>();
        /// <summary>
        /// The hot water, cold water, sewage, electricity and gas tables are each read through
        /// their *_NAMEREFORMA column, whose text becomes the option of the matching system_name
        /// drop-down.
        /// </summary>
        private Dictionary<long, object> dictHotWSType = new Dictionary<long, object>();
        private Dictionary<long, object> dictColdWSType = new Dictionary<long, object>();
        private Dictionary<long, object> dictSeverageType = new Dictionary<long, object>();
        private Dictionary<long, object> dictElectricityType = new Dictionary<long, object>();
        private Dictionary<long, object> dictGasType = new Dictionary<long, object>();
        private Dictionary<long, object> dictContrAgentDoc = new Dictionary<long, object>();
        /// <summary>
        /// Resolves each lift's ZAVOD_ID to ZAVOD_NAME for the manufacturer field; an unknown ID
        /// gives an empty value.
        /// </summary>
        private Dictionary<long, object> dictZavod = new Dictionary<long, object>();

        /// <summary>
        /// Format strings handed to DBRepository.GetStringValue: two decimals for areas, lengths
        /// and money, three decimals (FloatFormatL) for the two thermal expense fields, and a
        /// day.month.year pattern for the date fields.
        /// </summary>
        private const string FloatFormat = "0.00";
        private const string FloatFormatL = "0.000";
        private const string DateFormat = "dd.MM.yyyy";

        /// <summary>
        /// Maps each МКД document section name to the position of its "Добавить файл" control on
        /// the form. The same five pairs appear as filesPlace inside GetFillHouseFormSteps. A new
        /// dictionary is built on every call, so a caller may change the result without affecting
        /// others.
        /// </summary>
        public static Dictionary<string, int> GetMKFFilesInfo()
        {
            return new Dictionary<string, int>()
            {
                {"Выполняемые работы", 0},
                {"Выполнение обязательств", 1},
                {"Стоимость услуг", 2},
                {"Средства ТСЖ или ЖСК", 3},
                {"Условия оказания услуг ТСЖ или ЖСК", 4}
            };
        }

        /// <summary>
        /// Two-level map: questionnaire tab name, then document type on that tab, then the
        /// zero-based ItemNum of that type's "Добавить файл" control. AddFileSteps indexes the
        /// outer level with a tab name and uses both key levels as folder names. The three tab
        /// names its callers pass must therefore stay keys here, spelled exactly as the folders on
        /// disk.
        /// </summary>
        public static Dictionary<string, Dictionary<string, int>> GetAnketaFilesInfo()
        {
            return new Dictionary<string, Dictionary<string, int>>()
            {
                { "Общие сведения об организации", 
                    new Dictionary<string, int>() 
                    {
                        {"Копии документов о применении мер административного воздействия", 0},
                        {"Дополнительные файлы", 1}
                    }
                },
                {"Финансовые показатели",new Dictionary<string, int>()
                    {
                        {"Годовая бухгалтерская отчетность", 0},
                        {"Сметы доходов и расходов ТСЖ или ЖСК", 1},
                        {"Отчет о выполнении сметы доходов и расходов", 2},
                        {"Протоколы общих собраний", 3},
                        {"Заключения ревизионной комиссии", 4},
                        {"Аудиторские заключения", 5}
                    }
                },
                {"Деятельность по управлению МКД",new Dictionary<string, int>()
                    {
                        {"Проект договора управления", 0},
                        {"Стоимость услуг", 1},
                        {"Тарифы", 2}
                    }
                }
            };
        }

        /// <summary>
        /// Fills every lookup field from one repository built for dbInfo. Call it once per instance
        /// before GetFillHouseFormSteps. Dictionary.Add throws ArgumentException on a key already
        /// present, so a second call on the same instance fails at the first bool entry.
        /// </summary>
        public void LoadDictionaries(DBInfo dbInfo)
        {
            DBRepository repository = RepositoryFactory.CreateRepository(dbInfo);
            // Entries carry the stored key 0 or 1 and an ID that numbers "да" as 1 and "нет" as 2,
            // kept in the same anonymous shape for every entry.
            dictBoolValues.Add(0, new {ID = 2, VALUE = "нет"});
            dictBoolValues.Add(1, new {ID = 1, VALUE = "да"});
            // The third argument is the table prefix. FillDict reads the key from prefix + "_ID",
            // so "HOMETYPE" keys rows by HOMETYPE_ID. GetFillHouseFormSteps later reads
            // HOMETYPE_NAME from the same stored row.
            FillDict(dictCoatingType,   repository.GetAllCoatingType(),             "COATINGTYPE");
            FillDict(dictHomeType,      repository.GetAllHomeType(),                "HOMETYPE");
            FillDict(dictWallType,      repository.GetAllTypeWalls(),               "TYPEWALLS");
            FillDict(dictFirms,         repository.GetAllFirm(),                    "FIRM");
            FillDict(dictORGN,          repository.GetAllOGRN(),                    "OGRN");
            FillDict(dictState,         repository.GetAllMKDState(),                "MKDSTATE");
            FillDict(dictTypeOverlap,   repository.GetAllTypeOverlap(),             "TYPEOVERLAP");
            FillDict(dictTypeBaseMent,  repository.GetAllTypeBasement(),            "TYPEBASEMENT");
            FillDict(dictHeatingType,   repository.GetAllMKDHeatingType(),          "MKDHEATINGTYPE");
            FillDict(dictTypeAccountingDevice, repository.GetAllTypeAccountingDevice(), "TYPEACCOUNTINGDEVICE");
            FillDict(dictHotWSType,     repository.GetAllMKDHotWSType(),            "MKDHOTWSTYPE");
            FillDict(dictColdWSType,    repository.GetAllMKDColdWSType(),           "MKDCOLDWSTYPE");
            FillDict(dictSeverageType,  repository.GetAllMKDSeverageType(),         "MKDSEVERAGETYPE");
            FillDict(dictElectricityType, repository.GetAllMKDElectricityType(),    "MKDELECTRICITYTYPE");
            FillDict(dictGasType,       repository.GetAllMKDGasType(),              "MKDGASTYPE");
            FillDict(dictContrAgentDoc, repository.GetAllContragentDoc(),           "CONTRAGENTDOC");
            FillDict(dictZavod,         repository.GetAllZavod(),                   "ZAVOD");
        }

        /// <summary>
        /// Copies every row of bList into dictionary under that row's &lt;tableName&gt;_ID value
        /// read as long. An empty list adds nothing. Two rows with the same ID make Dictionary.Add
        /// throw ArgumentException, leaving the dictionary partly filled with the rows before the
        /// duplicate.
        /// </summary>
        private void FillDict(Dictionary<long, object> dictionary, System.ComponentModel.IBindingList bList, string tableName)
        {
            foreach (object row in bList)
                dictionary.Add(DBRepository.GetValue<long>(row, tableName + "_ID"), row);
        }

        /// <summary>
        /// Three steps: write login into the value property of the element named "identity", write
        /// password into "credential" the same way, then click an element of class x-btn-button.
        /// The password travels in ItemValue like any other field value.
        /// </summary>
        public List<ItemStep> GetAuthorizeSteps(string login, string password)
        {
            return new List<ItemStep>()
            {
                new ItemStep{ItemName = "identity", ItemParemetr = "value", ItemValue = login},
                new ItemStep{ItemName = "credential", ItemParemetr = "value", ItemValue = password},
                new ItemStep{ItemClass = "x-btn-button", ItemAction = "Click"}
            };
        }

        /// <summary>
        /// Clicks the "Сохранить" button number num, then an "OK" button. The fill methods pass a
        /// counter that starts at 1 and grows by one after each saved section. With Save on and
        /// every organization tab exported, the requisites save uses 1, the general-info tab 2, the
        /// housing-stock tab 3 and so on. The house form's general section passes 0 and does not
        /// raise the counter.
        /// </summary>
        public List<ItemStep> GetSaveHouseFormSteps(int num)
        {
            return new List<ItemStep>()
            {
                new ItemStep{ItemText = "Сохранить", ItemClass = "x-btn-button", ItemAction = "Click", ItemNum = num},
                new ItemStep{ItemText = "OK", ItemClass = "x-btn-button", ItemAction = "Click"}
            };
        }

        /// <summary>
        /// One step: a click on the element whose text is "Выйти".
        /// </summary>
        public List<ItemStep> GetLogoutSteps()
        {
            return new List<ItemStep>()
            {
                new ItemStep{ItemText = "Выйти", ItemAction = "Click"}
            };
        }

        /// <summary>
        /// A step with only ItemText "Стартовая страница" and no action, then a click on "Мои
        /// организации"; GetOpenMKDListSteps has the same shape with a different second label.
        /// </summary>
        public List<ItemStep> GetOpenAnketaSteps()
        {
            return new List<ItemStep>()
            {
                new ItemStep{ItemText = "Стартовая страница"},
                new ItemStep{ItemText = "Мои организации", ItemAction = "Click"}
            };
        }

        /// <summary>
        /// One click on the element of class x-tab-close-btn numbered 1, with AllowOneStapBreak
        /// set. Both fill methods add it right after clicking "Архив анкет" and before opening the
        /// archive year row.
        /// </summary>
        private static List<ItemStep> GetCloseSubTabStep()
        {
            return new List<ItemStep>() { new ItemStep {
                                                ItemClass = "x-tab-close-btn",
                                                ItemAction = ItemActions.Click,
                                                AllowOneStapBreak = true,
                                                ItemNum = 1}};
        }

        /// <summary>
        /// Builds the questionnaire run for the organization. It opens the firm's grid row found by
        /// its INN, opens the archive year and fills the requisites. It then visits five tabs in a
        /// fixed order: general info, housing stock, financial figures, debts and management. Each
        /// tab is either filled from FIRM or FIRMEXTEN columns or, under ExportOnlyFiles, only
        /// opened for uploads. CorrectRules rounds numeric values at the end, and the thread
        /// culture is restored before returning.
        /// </summary>
        public List<ItemStep> GetFillOrganizationInfoSteps(
            object homeRow,
            ReformaExportSettings731 settings,
            DBInfo dbInfo)
        {
            // Kept so the caller's culture can be put back after CorrectRules has run.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;

            // The clone differs only in using "." as decimal separator, so numbers parsed and
            // written as text on this thread use a point. For example 12.5 stays "12.5" rather
            // than becoming "12,5" under a culture with a comma separator.
            CultureInfo newCulture = Thread.CurrentThread.CurrentCulture.Clone() as CultureInfo;
            newCulture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = newCulture;

            DBRepository repository = RepositoryFactory.CreateRepository(dbInfo);

            // Only the first FIRMEXTEN row is used. Its FIRM_ID selects the FIRM row that fills
            // the requisites and the general-info tab. The same firmExten row supplies every
            // FIRMEXTEN_* value on the later tabs.
            var firmExten = repository.GetAllFirmExten().Cast<object>().FirstOrDefault();
            long firmID = DBRepository.GetValue<long>(firmExten, "FIRM_ID");
            var firm = repository.GetAllFirm().Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "FIRM_ID") == firmID);
            // The INN is used twice: as the text of the grid row to open, and as a folder level in
            // the paths AddFileSteps scans.
            string firmINN = DBRepository.GetStringValue(firm, "FIRM_INN");
            
            // организация
            List<ItemStep> rules = new List<ItemStep>();
            // Opens the organization: ParentItem narrows the search to an x-grid-data-row with the
            // INN as text, and the "Открыть" element numbered 0 within it is clicked.
            rules.Add(new ItemStep
            {
                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = firmINN },
                ItemText = "Открыть",
                ItemAction = "Click",
                ItemNum = 0
            });
            // Counter handed to GetSaveHouseFormSteps. It is raised after each save, so every
            // saved section targets the next "Сохранить" button in the order the sections were
            // added.
            int saveStepNumber = 1;

            // A step carrying only an ItemTimer value; such steps sit between navigation clicks,
            // with 2000 here and 5000 after the archive year and tab switches.
            rules.Add(new ItemStep() { ItemTimer = 2000 });

            rules.Add(new ItemStep { ItemText = "Архив анкет", ItemAction = "Click" });
            rules.Add(new ItemStep() { ItemTimer = 2000 });

            // Placed between clicking "Архив анкет" and choosing the year, the same order
            // GetFillHouseFormSteps uses.
            rules.AddRange(GetCloseSubTabStep());

            // Picks the archive row whose text is the year followed by " год"; for example
            // ArchiveYear 2015 selects the row "2015 год", and its x-action-text "Открыть" is
            // clicked.
            rules.Add(new ItemStep
            {
                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = settings.ArchiveYear + " год" },
                ItemClass = "x-action-text",
                ItemText = "Открыть",
                ItemAction = "Click",
                ItemNum = 0
            });
            rules.Add(new ItemStep() { ItemTimer = 5000 });

            // The requisites are written and, with Save on, saved whatever ExportOnlyFiles says;
            // only the tabs below check that flag. Each step writes one FIRM column into the value
            // property of the named input.
            rules.Add(new ItemStep { ItemName = "companyRequisites[ogrn]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_NUMBEROGRN") });
            rules.Add(new ItemStep { ItemName = "companyRequisites[phone]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_TELEPHONE") });
            rules.Add(new ItemStep { ItemName = "companyRequisites[email]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_EMAIL") });
            rules.Add(new ItemStep { ItemName = "companyRequisites[site]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_SITE") });
            rules.Add(new ItemStep { ItemName = "companyRequisites[workTime]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_MODEOPERAT") });
            // Share values go in as stored text; if they parse as numbers, CorrectRules later
            // rounds them to two decimals.
            rules.Add(new ItemStep { ItemName = "proportionSf", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_SHARERF") });
            rules.Add(new ItemStep { ItemName = "proportionMo", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_SHAREMUN") });
            rules.Add(new ItemStep { ItemName = "additionalInfo", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_ADDITINFO") });
            
            // With Save on this is the first save of the run and so uses button 1.
            if (settings.Save)
            {
                rules.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                saveStepNumber++;
            }

            // Общие сведения об организации
            if (!settings.ExportOnlyFiles)
            {
                // General-info tab, skipped as a whole under ExportOnlyFiles. The click and the
                // 5000 wait come before its fields are written.
                rules.Add(new ItemStep { ItemText = "Общие сведения об организации", ItemAction = "Click" });
                rules.Add(new ItemStep() { ItemTimer = 5000 });
                // Each value is the raw FIRM column text; numeric ones are rounded by CorrectRules
                // at the end like every other step value.
                rules.Add(new ItemStep { ItemName = "staticData[participationInAssociations]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_SHAREORG") });
                rules.Add(new ItemStep { ItemName = "staticData[srfCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_COUNTRFSUBJECTS") });
                rules.Add(new ItemStep { ItemName = "staticData[moCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_COUNTMUNS") });
                rules.Add(new ItemStep { ItemName = "staticData[officesCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_OFFICECOUNT") });
                rules.Add(new ItemStep { ItemName = "staticData[staffRegularTotal]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFTOTAL") });
                rules.Add(new ItemStep { ItemName = "staticData[staffRegularAdministrative]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFADMIN") });
                rules.Add(new ItemStep { ItemName = "staticData[staffRegularEngineers]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFENGINEER") });
                rules.Add(new ItemStep { ItemName = "staticData[staffRegularLabor]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFWORKER") });
                // Dismissed staff counts fill the count_dismissed group, the total first and then
                // its three parts.
                rules.Add(new ItemStep { ItemName = "count_dismissed[count_dismissed]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFFIRETOTAL") });
                rules.Add(new ItemStep { ItemName = "count_dismissed[count_dismissed_admins]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFFIREDADMIN") });
                rules.Add(new ItemStep { ItemName = "count_dismissed[count_dismissed_engineers]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFFIREDENGINEER") });
                rules.Add(new ItemStep { ItemName = "count_dismissed[count_dismissed_workers]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFFIREDWORKER") });
                rules.Add(new ItemStep { ItemName = "periodicData[accidentsCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_ACCIDENTCOUNT") });
                rules.Add(new ItemStep { ItemName = "periodicData[prosecuteCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_PENALTYCOUNT") });
                rules.Add(new ItemStep { ItemName = "staticData[prosecuteCopiesOfDocuments]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_COPYDOCS") });
                rules.Add(new ItemStep { ItemName = "staticData[tsgManagementMembers]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_MEMBERTSJ") });
                rules.Add(new ItemStep { ItemName = "staticData[auditCommisionMembers]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firm, "FIRM_MEMBERCOMISS") });

                // Takes the next button number, 2 when the requisites were saved before it.
                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                    saveStepNumber++;
                }
            }

            // Загрузка файлов на вкладке "Общие сведения об организации"
            if (settings.ExportFiles)
            {
                // Under ExportOnlyFiles the value block above was skipped, so the tab has not been
                // opened yet; this click and wait open it before the uploads. Otherwise the
                // uploads follow the tab's own value steps and the tab is already current.
                if (settings.ExportOnlyFiles)
                {
                    rules.Add(new ItemStep { ItemText = "Общие сведения об организации", ItemAction = "Click" });
                    rules.Add(new ItemStep() { ItemTimer = 5000 });
                }

                // Adds upload steps for this tab's two document types, from folders under the INN
                // and archive year.
                AddFileSteps(settings, firmINN, "Общие сведения об организации", rules);
            }

            #region Финансовые показатели

            // The housing-stock tab ("Жилищный фонд") has value fields and no upload block, so
            // under ExportOnlyFiles nothing at all is added for it.
            if (!settings.ExportOnlyFiles)
            {
                rules.Add(new ItemStep { ItemText = "Жилищный фонд", ItemAction = "Click" });
                rules.Add(new ItemStep() { ItemTimer = 5000 });
                // FIRMEXTEN_JF_* columns fill this tab. A column with suffix _n goes to the field
                // of a bracketed group that repeats the group's own name. Columns _n_1, _n_2 and
                // so on go to the other fields of that same group; for example JF_2 fills
                // count_houses_under_mng_report_date[count_houses_under_mng_report_date] and
                // JF_2_1 fills its serviced_by_tsg field.
                rules.Add(new ItemStep { ItemName = "residentsCount", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_1") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_report_date[count_houses_under_mng_report_date]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_2") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_report_date[serviced_by_tsg]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_2_1") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_report_date[serviced_by_tsg_uo]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_2_2") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_report_date[serviced_by_owner_uo]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_2_3") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_report_date[serviced_by_competition]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_2_4") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_start_period[count_houses_under_mng_start_period]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_3") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_start_period[serviced_by_tsg]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_3_1") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_start_period[serviced_by_tsg_uo]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_3_2") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_start_period[serviced_by_owner_uo]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_3_3") });
                rules.Add(new ItemStep { ItemName = "count_houses_under_mng_start_period[serviced_by_competition]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_3_4") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_report_date[sum_sq_houses_under_mng_report_date]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_4") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_report_date[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_4_1") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_report_date[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_4_2") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_report_date[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_4_3") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_report_date[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_4_4") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_report_date[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_4_5") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_start_period[sum_sq_houses_under_mng_start_period]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_5") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_start_period[sum_sq_houses_concluded_contracts]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_5_1") });
                rules.Add(new ItemStep { ItemName = "sum_sq_houses_under_mng_start_period[sum_sq_houses_terminated_contracts]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_5_2") });
                rules.Add(new ItemStep { ItemName = "avg_time_service_mkd[avg_time_service_mkd]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_6") });
                rules.Add(new ItemStep { ItemName = "avg_time_service_mkd[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_6_1") });
                rules.Add(new ItemStep { ItemName = "avg_time_service_mkd[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_6_2") });
                rules.Add(new ItemStep { ItemName = "avg_time_service_mkd[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_6_3") });
                rules.Add(new ItemStep { ItemName = "avg_time_service_mkd[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_6_4") });
                rules.Add(new ItemStep { ItemName = "avg_time_service_mkd[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_JF_6_5") });

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                    saveStepNumber++;
                }
            }

            // Заполнение вкладки "Финансовые показатели
            if (!settings.ExportOnlyFiles)
            {
                // Financial tab: the FIRMEXTEN_FP_1 to FP_6 groups with their parts, then FP_7 to
                // FP_13 into single periodicData fields.
                rules.Add(new ItemStep { ItemText = "Финансовые показатели", ItemAction = "Click" });
                rules.Add(new ItemStep() { ItemTimer = 5000 });
                rules.Add(new ItemStep { ItemName = "income_of_mng[income_of_mng]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_1") });
                rules.Add(new ItemStep { ItemName = "income_of_mng[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_1_1") });
                rules.Add(new ItemStep { ItemName = "income_of_mng[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_1_2") });
                rules.Add(new ItemStep { ItemName = "income_of_mng[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_1_3") });
                rules.Add(new ItemStep { ItemName = "income_of_mng[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_1_4") });
                rules.Add(new ItemStep { ItemName = "income_of_mng[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_1_5") });
                rules.Add(new ItemStep { ItemName = "income_of_usage[income_of_usage]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_2") });
                rules.Add(new ItemStep { ItemName = "income_of_usage[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_2_1") });
                rules.Add(new ItemStep { ItemName = "income_of_usage[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_2_2") });
                rules.Add(new ItemStep { ItemName = "income_of_usage[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_2_3") });
                rules.Add(new ItemStep { ItemName = "income_of_usage[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_2_4") });
                rules.Add(new ItemStep { ItemName = "income_of_usage[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_2_5") });
                rules.Add(new ItemStep { ItemName = "income_of_ku[income_of_ku]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_3") });
                rules.Add(new ItemStep { ItemName = "income_of_ku[by_heating]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_3_1") });
                rules.Add(new ItemStep { ItemName = "income_of_ku[by_electro]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_3_2") });
                rules.Add(new ItemStep { ItemName = "income_of_ku[by_gaz]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_3_3") });
                rules.Add(new ItemStep { ItemName = "income_of_ku[by_hot_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_3_4") });
                rules.Add(new ItemStep { ItemName = "income_of_ku[by_cold_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_3_5") });
                rules.Add(new ItemStep { ItemName = "income_of_ku[by_sewerage]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_3_6") });
                rules.Add(new ItemStep { ItemName = "spending_of_mng[spending_of_mng]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_4") });
                rules.Add(new ItemStep { ItemName = "spending_of_mng[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_4_1") });
                rules.Add(new ItemStep { ItemName = "spending_of_mng[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_4_2") });
                rules.Add(new ItemStep { ItemName = "spending_of_mng[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_4_3") });
                rules.Add(new ItemStep { ItemName = "spending_of_mng[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_4_4") });
                rules.Add(new ItemStep { ItemName = "spending_of_mng[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_4_5") });
                rules.Add(new ItemStep { ItemName = "claims_by_contracts_mng[claims_by_contracts_mng]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_5") });
                rules.Add(new ItemStep { ItemName = "claims_by_contracts_mng[claims_for_damage]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_5_1") });
                rules.Add(new ItemStep { ItemName = "claims_by_contracts_mng[claims_for_refusal]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_5_2") });
                rules.Add(new ItemStep { ItemName = "claims_by_contracts_mng[claims_for_short_shipment]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_5_3") });
                rules.Add(new ItemStep { ItemName = "claims_by_rso[claims_by_rso]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_6") });
                rules.Add(new ItemStep { ItemName = "claims_by_rso[by_heating]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_6_1") });
                rules.Add(new ItemStep { ItemName = "claims_by_rso[by_electro]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_6_2") });
                rules.Add(new ItemStep { ItemName = "claims_by_rso[by_gaz]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_6_3") });
                rules.Add(new ItemStep { ItemName = "claims_by_rso[by_hot_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_6_4") });
                rules.Add(new ItemStep { ItemName = "claims_by_rso[by_cold_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_6_5") });
                rules.Add(new ItemStep { ItemName = "claims_by_rso[by_sewerage]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_6_6") });
                // These seven values go to fields outside any bracketed group, each under the
                // periodicData prefix.
                rules.Add(new ItemStep { ItemName = "periodicData[netAssets]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_7") });
                rules.Add(new ItemStep { ItemName = "periodicData[annualFinancialStatements]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_8") });
                rules.Add(new ItemStep { ItemName = "periodicData[revenuesExpendituresEstimates]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_9") });
                rules.Add(new ItemStep { ItemName = "periodicData[performanceReport]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_10") });
                rules.Add(new ItemStep { ItemName = "periodicData[membersMeetingsMinutes]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_11") });
                rules.Add(new ItemStep { ItemName = "periodicData[auditCommisionReport]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_12") });
                rules.Add(new ItemStep { ItemName = "periodicData[auditReport]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_FP_13") });

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                    saveStepNumber++;
                }
            }

            // Загрузка файлов на вкладке "Финансовые показатели"
            if (settings.ExportFiles)
            {
                // Same open-first rule as on the general tab: under ExportOnlyFiles only this
                // click and wait bring the financial tab up for its six document types.
                if (settings.ExportOnlyFiles)
                {
                    rules.Add(new ItemStep { ItemText = "Финансовые показатели", ItemAction = "Click" });
                    rules.Add(new ItemStep() { ItemTimer = 5000 });
                }

                // Uploads go to the financial tab's document types, from the folder named after
                // this tab.
                AddFileSteps(settings, firmINN, "Финансовые показатели", rules);
            }

            // Заполнение вкладки "Задолженности
            if (!settings.ExportOnlyFiles)
            {
                // Debts tab, values only, so nothing is added here under ExportOnlyFiles. Steps
                // run in the order listed, and the Z_5 group is written before the single Z_4
                // field debtOwnersCommunal.
                rules.Add(new ItemStep { ItemText = "Задолженности", ItemAction = "Click" });
                rules.Add(new ItemStep() { ItemTimer = 5000 });
                rules.Add(new ItemStep { ItemName = "debt_for_mng[debt_for_mng]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_1") });
                rules.Add(new ItemStep { ItemName = "debt_for_mng[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_1_1") });
                rules.Add(new ItemStep { ItemName = "debt_for_mng[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_1_2") });
                rules.Add(new ItemStep { ItemName = "debt_for_mng[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_1_3") });
                rules.Add(new ItemStep { ItemName = "debt_for_mng[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_1_4") });
                rules.Add(new ItemStep { ItemName = "debt_for_mng[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_1_5") });
                rules.Add(new ItemStep { ItemName = "debtOwners", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_2") });
                rules.Add(new ItemStep { ItemName = "debt_owners_for_ku[debt_owners_for_ku]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_3") });
                rules.Add(new ItemStep { ItemName = "debt_owners_for_ku[by_heating]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_3_1") });
                rules.Add(new ItemStep { ItemName = "debt_owners_for_ku[by_electro]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_3_2") });
                rules.Add(new ItemStep { ItemName = "debt_owners_for_ku[by_gaz]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_3_3") });
                rules.Add(new ItemStep { ItemName = "debt_owners_for_ku[by_hot_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_3_4") });
                rules.Add(new ItemStep { ItemName = "debt_owners_for_ku[by_cold_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_3_5") });
                rules.Add(new ItemStep { ItemName = "debt_owners_for_ku[by_sewerage]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_3_6") });
                rules.Add(new ItemStep { ItemName = "debt_uo_for_ku[debt_uo_for_ku]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_5") });
                rules.Add(new ItemStep { ItemName = "debt_uo_for_ku[by_heating]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_5_1") });
                rules.Add(new ItemStep { ItemName = "debt_uo_for_ku[by_electro]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_5_2") });
                rules.Add(new ItemStep { ItemName = "debt_uo_for_ku[by_gaz]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_5_3") });
                rules.Add(new ItemStep { ItemName = "debt_uo_for_ku[by_hot_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_5_4") });
                rules.Add(new ItemStep { ItemName = "debt_uo_for_ku[by_cold_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_5_5") });
                rules.Add(new ItemStep { ItemName = "debt_uo_for_ku[by_sewerage]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_5_6") });
                rules.Add(new ItemStep { ItemName = "debtOwnersCommunal", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_4") });
                rules.Add(new ItemStep { ItemName = "charged_for_mng[charged_for_mng]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_6") });
                rules.Add(new ItemStep { ItemName = "charged_for_mng[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_6_1") });
                rules.Add(new ItemStep { ItemName = "charged_for_mng[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_6_2") });
                rules.Add(new ItemStep { ItemName = "charged_for_mng[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_6_3") });
                rules.Add(new ItemStep { ItemName = "charged_for_mng[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_6_4") });
                rules.Add(new ItemStep { ItemName = "charged_for_mng[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_6_5") });
                rules.Add(new ItemStep { ItemName = "charged_for_resources[charged_for_resources]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_7") });
                rules.Add(new ItemStep { ItemName = "charged_for_resources[by_heating]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_7_1") });
                rules.Add(new ItemStep { ItemName = "charged_for_resources[by_electro]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_7_2") });
                rules.Add(new ItemStep { ItemName = "charged_for_resources[by_gaz]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_7_3") });
                rules.Add(new ItemStep { ItemName = "charged_for_resources[by_hot_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_7_4") });
                rules.Add(new ItemStep { ItemName = "charged_for_resources[by_cold_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_7_5") });
                rules.Add(new ItemStep { ItemName = "charged_for_resources[by_sewerage]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_Z_7_6") });

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                    saveStepNumber++;
                }
            }
            #endregion Финансовые показатели

            // Заполнение вкладки "Деятельность по управлению МКД"
            if (!settings.ExportOnlyFiles)
            {
                // Management tab: the D_1 to D_5 groups, then D_6 to D_8 into managementContract,
                // servicesCost and tariffs. Its upload block follows and opens the tab itself only
                // under ExportOnlyFiles.
                rules.Add(new ItemStep { ItemText = "Деятельность по управлению МКД", ItemAction = "Click" });
                rules.Add(new ItemStep() { ItemTimer = 5000 });
                rules.Add(new ItemStep { ItemName = "spending_repair[spending_repair]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_1") });
                rules.Add(new ItemStep { ItemName = "spending_repair[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_1_1") });
                rules.Add(new ItemStep { ItemName = "spending_repair[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_1_2") });
                rules.Add(new ItemStep { ItemName = "spending_repair[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_1_3") });
                rules.Add(new ItemStep { ItemName = "spending_repair[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_1_4") });
                rules.Add(new ItemStep { ItemName = "spending_repair[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_1_5") });
                rules.Add(new ItemStep { ItemName = "spending_beaty[spending_beaty]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_2") });
                rules.Add(new ItemStep { ItemName = "spending_beaty[by_houses_25]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_2_1") });
                rules.Add(new ItemStep { ItemName = "spending_beaty[by_houses_26_50]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_2_2") });
                rules.Add(new ItemStep { ItemName = "spending_beaty[by_houses_51_75]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_2_3") });
                rules.Add(new ItemStep { ItemName = "spending_beaty[by_houses_76]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_2_4") });
                rules.Add(new ItemStep { ItemName = "spending_beaty[by_houses_alarm]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_2_5") });
                rules.Add(new ItemStep { ItemName = "spending_repair_invests[spending_repair_invests]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_3") });
                rules.Add(new ItemStep { ItemName = "spending_repair_invests[subsidy]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_3_1") });
                rules.Add(new ItemStep { ItemName = "spending_repair_invests[credits]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_3_2") });
                rules.Add(new ItemStep { ItemName = "spending_repair_invests[fin_lising]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_3_3") });
                rules.Add(new ItemStep { ItemName = "spending_repair_invests[fin_service]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_3_4") });
                rules.Add(new ItemStep { ItemName = "spending_repair_invests[contributions_residents]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_3_5") });
                rules.Add(new ItemStep { ItemName = "spending_repair_invests[other_sources]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_3_6") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_statements[payed_ku_by_statements]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_4") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_statements[by_heating]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_4_1") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_statements[by_electro]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_4_2") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_statements[by_gaz]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_4_3") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_statements[by_hot_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_4_4") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_statements[by_cold_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_4_5") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_needs[payed_ku_by_needs]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_5") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_needs[by_heating]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_5_1") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_needs[by_electro]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_5_2") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_needs[by_gaz]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_5_3") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_needs[by_hot_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_5_4") });
                rules.Add(new ItemStep { ItemName = "payed_ku_by_needs[by_cold_water]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_5_5") });
                rules.Add(new ItemStep { ItemName = "managementContract", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_6") });
                rules.Add(new ItemStep { ItemName = "servicesCost", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_7") });
                rules.Add(new ItemStep { ItemName = "tariffs", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(firmExten, "FIRMEXTEN_D_8") });

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                    saveStepNumber++;
                }
            }

            // Загрузка файлов на вкладке "Деятельность по управлению МКД"
            if (settings.ExportFiles)
            {
                if (settings.ExportOnlyFiles)
                {
                    rules.Add(new ItemStep { ItemText = "Деятельность по управлению МКД", ItemAction = "Click" });
                    rules.Add(new ItemStep() { ItemTimer = 5000 });
                }

                // Last upload block. The whole list then goes through CorrectRules; upload steps
                // keep their file paths, because a path does not parse as a number.
                AddFileSteps(settings, firmINN, "Деятельность по управлению МКД", rules);
            }

            // Rounds numeric values while the point-separator culture is still in force, so the
            // parse and the write-back use the same separator.
            rules = CorrectRules(rules);

            // Restored only after CorrectRules, which depends on the changed culture.
            Thread.CurrentThread.CurrentCulture = culture;

            return rules;
        }

        /// <summary>
        /// Tries to read each step's ItemValue as a double with the current culture, rounds it to
        /// two places and writes it back. For example "12.3456" becomes "12.35", "7.1" stays "7.1"
        /// and "5.00" becomes "5". Values that fail to parse, such as text or dates like
        /// "01.02.2015", throw inside the try and keep their text. The list is changed in place and
        /// the same list is returned.
        /// </summary>
        private static List<ItemStep> CorrectRules(List<ItemStep> rules)
        {
            foreach (ItemStep rule in rules)   
            {
                try
                {
                    double rval = Convert.ToDouble(rule.ItemValue);
                    rval = Math.Round(rval, 2);
                    // Convert.ToString writes the shortest form of the rounded value, so trailing
                    // zeros are not kept.
                    rule.ItemValue = Convert.ToString(rval);
                }
                catch { }
            }
            return rules;
        }

        /// <summary>
        /// Same shape as GetOpenAnketaSteps: a step with only ItemText "Стартовая страница", then a
        /// click on "Мои дома".
        /// </summary>
        public List<ItemStep> GetOpenMKDListSteps()
        {
            return new List<ItemStep>()
            {
                new ItemStep{ItemText = "Стартовая страница"},
                new ItemStep{ItemText = "Мои дома", ItemAction = "Click"}
            };
        }

        /// <summary>
        /// Builds the run for one house. It types the house's HOME_REFORMAID into the search field,
        /// opens the first result and opens the archive year. It then adds the tabs chosen by the
        /// Export* flags in a fixed order, read from the first MKD row and its related rows, with
        /// the dictionaries turning IDs into option texts. Navigation steps go into rules; tab
        /// steps go into mainInfoSteps, which NotEmptyOnly may filter before they are appended. It
        /// returns an empty list when the house has no MKD row or no HOME_ADDRESSREFORMAIN.
        /// </summary>
        public List<ItemStep> GetFillHouseFormSteps(
            object homeRow,
            ReformaExportSettings731 settings,
            DBInfo dbInfo)
        {
            CultureInfo currCult = Thread.CurrentThread.CurrentCulture;

            // Same point-separator culture as in the organization method. Here it is restored on
            // both early returns and again before the final filtering.
            CultureInfo newCulture = Thread.CurrentThread.CurrentCulture.Clone() as CultureInfo;
            newCulture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = newCulture;

            // homeRow supplies the ID, the search key and two addresses. HOME_ADDRESSREFORMAIN
            // fills individual_name and must be non-empty; HOME_ADDRESS names the per-house upload
            // subfolder.
            long homeID = DBRepository.GetValue<long>(homeRow, "HOME_ID");
            DBRepository repository = RepositoryFactory.CreateRepository(dbInfo);

            var mkdList = repository.GetMKD(homeID);
            // Without an MKD row there is nothing to fill, and the culture is restored before the
            // empty list is returned.
            if (mkdList.Count == 0)
            {
                Thread.CurrentThread.CurrentCulture = currCult;
                return new List<ItemStep>();
            }

            // When several MKD rows exist for the house, only the first one is used.
            var mkdRow = mkdList[0];

            long mkdID = DBRepository.GetValue<long>(mkdRow, "MKD_ID");
            string address = DBRepository.GetStringValue(homeRow, "HOME_ADDRESSREFORMAIN");
            string reformaID = DBRepository.GetStringValue(homeRow, "HOME_REFORMAID");
            string homeAddress = DBRepository.GetStringValue(homeRow, "HOME_ADDRESS");

            // An empty HOME_ADDRESSREFORMAIN also ends the run with no steps, even when the MKD
            // row exists.
            if (string.IsNullOrEmpty(address))
            {
                Thread.CurrentThread.CurrentCulture = currCult;
                return new List<ItemStep>();
            }

            // Common-property rows are picked by PROPERTY_ID 1, 3 and 4. Each row that is present
            // supplies a MKDCOMMONPROPERTY_IZNOS value for one deterioration field of the general
            // tab; a missing row leaves that field empty.
            var mkdProperties = repository.GetMKDCommonProperty(mkdID).Cast<object>();
            var floorProp = mkdProperties.FirstOrDefault(o => DBRepository.GetValue<long>(o, "PROPERTY_ID") == 1);
            var foundationProp = mkdProperties.FirstOrDefault(o => DBRepository.GetValue<long>(o, "PROPERTY_ID") == 3);
            var bearingWallsProp = mkdProperties.FirstOrDefault(o => DBRepository.GetValue<long>(o, "PROPERTY_ID") == 4);

            // Public-service rows selected by SERVICE_ID. The suppliers tab uses 1 for heating, 2
            // electricity, 3 gas, 6 hot water, 7 cold water and 8 drainage. An ID with no row for
            // this MKD yields null, and the matching fields get empty values.
            var mkdServices = repository.GetMKDPublicService(mkdID).Cast<object>();
            var hs = mkdServices.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 1);
            var es = mkdServices.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 2);
            var gs = mkdServices.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 3);
            var hws = mkdServices.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 6);
            var cws = mkdServices.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 7);
            var sw = mkdServices.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 8);

            // конструктивные элементы
            var mkdFront = repository.GetMKDFront(mkdID).Cast<object>().FirstOrDefault();
            // Each structural and engineering block takes only its first row. A null row makes
            // every text field of that block empty, and its type lookups are made with ID 0.
            var mkdDrain = repository.GetMKDDrain(mkdID).Cast<object>().FirstOrDefault();
            var mkdBasement = repository.GetMKDBasement(mkdID).Cast<object>().FirstOrDefault();
            var mkdSpace = repository.GetMKDCommonAreas(mkdID).Cast<object>().FirstOrDefault();
            var mkdChute = repository.GetMKDChute(mkdID).Cast<object>().FirstOrDefault();

            // инженерные системы
            var mkdHeating = repository.GetMKDHeating(mkdID).Cast<object>().FirstOrDefault();
            // Engineering system rows follow the same first-row rule; each block below checks its
            // own row for null before reading it.
            var mkdHot = repository.GetMKDHotWS(mkdID).Cast<object>().FirstOrDefault();
            var mkdCold = repository.GetMKDColdWS(mkdID).Cast<object>().FirstOrDefault();
            var mkdSewer = repository.GetMKDSeverage(mkdID).Cast<object>().FirstOrDefault();
            var mkdElectro = repository.GetMKDElectricity(mkdID).Cast<object>().FirstOrDefault();
            var mkdGas = repository.GetMKDGas(mkdID).Cast<object>().FirstOrDefault();

            // финансы
            var mkdMonthFin = repository.GetMKDMonthFin(mkdID).Cast<object>().FirstOrDefault();
            // Monthly service figures use the same SERVICE_ID numbering as the public-service
            // rows, one row per service, for the per-service part of the finance tab.
            var mods = repository.GetMKDPSMonthInfo(mkdID).Cast<object>();
            var mfHs = mods.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 1);
            var mfEs = mods.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 2);
            var mfGs = mods.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 3);
            var mfHws = mods.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 6);
            var mfCws = mods.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 7);
            var mfSw = mods.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 8);

            // управление
            var mkdManage = repository.GetMKDManageFirm(mkdID).Cast<object>().FirstOrDefault();
            // Documents already stored for this MKD; the upload loop skips any file recorded here
            // with the same name, size and category.
            var mkdManageDocs = repository.GetMKDManageFirmDoc(mkdID).Cast<object>();

            // лифты
            var mkdLifts = repository.GetMKDLift(mkdID);

            // Maps each subfolder name under the МКД archive folder to its full path. It stays
            // empty when files are not exported or no import path is set, and the upload loop then
            // adds nothing.
            Dictionary<string, string> folders = null;
            // Section name mapped to the ItemNum of that section's "Добавить файл" control on the
            // management tab.
            Dictionary<string, int> filesPlace = new Dictionary<string, int>()
            {
                {"Выполняемые работы", 0},
                {"Выполнение обязательств", 1},
                {"Стоимость услуг", 2},
                {"Средства ТСЖ или ЖСК", 3},
                {"Условия оказания услуг ТСЖ или ЖСК", 4}
            };

            // The same sections mapped to the MKDMANAGEFIRMDOCCAT_ID used when matching stored
            // documents. The numbers differ from the form positions; for example "Средства ТСЖ или
            // ЖСК" is control 3 but category 5.
            Dictionary<string, int> filesPlaceDB = new Dictionary<string, int>()
            {
                {"Выполняемые работы", 1},
                {"Выполнение обязательств", 2},
                {"Стоимость услуг", 3},
                {"Средства ТСЖ или ЖСК", 5},
                {"Условия оказания услуг ТСЖ или ЖСК", 6}
            };

            // The INN comes from a helper over the repository rather than from homeRow, and names
            // the folder level under the import path.
            string firmINN = FenveVik.Helpers.DBRepositoryHelper.GetExtenFirmINN(repository);
            // Both ExportFiles and a non-empty ImportFilesPath are needed before any folder is
            // read.
            if (settings.ExportFiles && !string.IsNullOrEmpty(settings.ImportFilesPath))
            {
                // With path C:\Import, INN 1234567890 and ArchiveYear 2015 the scanned folder is
                // C:\Import\1234567890\Архив\2015\МКД, and each direct subfolder is keyed by
                // Helper.GetTopFolderName. Directory.GetDirectories throws for a missing path, so
                // that folder must exist whenever this branch runs.
                folders = Directory.GetDirectories(
                        string.Format("{0}\\{1}\\Архив\\{2}\\МКД", settings.ImportFilesPath, firmINN, settings.ArchiveYear)
                    ).ToDictionary(f => Helper.GetTopFolderName(f), f => f);
            }
            else
            {
                folders = new Dictionary<string, string>();
            }

            #region Ввод основной информации

            List<ItemStep> rules = new List<ItemStep>();
            // Navigation part, always added and never filtered. It is a pause, HOME_REFORMAID
            // typed into the x-form-field numbered 0 and a 7000 wait. Then come Enter in the same
            // field, another 7000 wait and a click on the "Открыть" element numbered 0.
            rules.Add(new ItemStep() { ItemTimer = 2000 });
            rules.Add(new ItemStep { ItemClass = "x-form-field", ItemParemetr = "value", ItemValue = reformaID, ItemNum = 0, ItemAction = "KeyPress" });
            rules.Add(new ItemStep() { ItemTimer = 7000 });
            // Uses the ItemActions.Enter constant rather than a string literal; the step stays in
            // rules, outside the NotEmptyOnly filter.
            rules.Add(new ItemStep { ItemClass = "x-form-field", ItemNum = 0, ItemAction = ItemActions.Enter});
            rules.Add(new ItemStep() { ItemTimer = 7000 });
            rules.Add(new ItemStep { ItemText = "Открыть", ItemAction = "Click", ItemNum = 0});
            rules.Add(new ItemStep() { ItemTimer = 2000 });
            // Then the archive tab, the sub-tab close step and the archive year row, in the same
            // order as the organization run.
            rules.Add(new ItemStep { ItemText = "Архив анкет", ItemAction = "Click" });
            rules.Add(new ItemStep() { ItemTimer = 2000 });
            rules.AddRange(GetCloseSubTabStep());
            rules.Add(new ItemStep
            {
                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = settings.ArchiveYear + " год" },
                ItemClass = "x-action-text",
                ItemText = "Открыть",
                ItemAction = "Click",
                ItemNum = 0
            });
            rules.Add(new ItemStep() { ItemTimer = 5000 });

            // Counter for every saved tab after the general one; the first of them uses button 1.
            int saveStepNumber = 1;

            // Tab steps are collected apart from rules so the NotEmptyOnly filter at the end
            // applies to them alone.
            List<ItemStep> mainInfoSteps = new List<ItemStep>();
            // Under ExportOnlyFiles none of the value tabs are added; only the upload block below
            // runs.
            if (!settings.ExportOnlyFiles)
            {
                // Общие сведения
                if (settings.ExportMainInfo)
                {
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 5000 });
                    // An HOMETYPE_ID missing from dictHomeType gives an empty project_type value.
                    long typeHomeID = DBRepository.GetValue<long>(mkdRow, "HOMETYPE_ID");
                    string typeHomeName = dictHomeType.ContainsKey(typeHomeID)
                        ? DBRepository.GetStringValue(dictHomeType[typeHomeID], "HOMETYPE_NAME")
                        : "";
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "project_type", ItemParemetr = "value", ItemValue = typeHomeName, ItemTimer = 0 });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "location_description", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_PLACE") });
                    // Filled with HOME_ADDRESSREFORMAIN, the address whose emptiness ends the
                    // method early.
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "individual_name", ItemParemetr = "value", ItemValue = address});

                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "exploitation_start_year", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_YEARCOMMIS") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "privatization_start_date", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_PRIVATIZACIASTARTDATE", DateFormat) });
                    long wallTypeID = DBRepository.GetValue<long>(mkdRow, "TYPEWALLS_ID");
                    // Drop-down pattern used throughout: click the field by name, then click the
                    // option whose text matches. An unknown wall type ID falls back to "Нет
                    // данных", so the pair is still added. The pair is dropped only when the name
                    // read from a found row is empty.
                    string wallType = dictWallType.ContainsKey(wallTypeID) ? DBRepository.GetStringValue(dictWallType[wallTypeID], "TYPEWALLS_NAMEREFORMA") : "Нет данных";
                    if (!string.IsNullOrEmpty(wallType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "wall_material", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = wallType, ItemAction = "Click" });
                    }
                    
                    long floorID = DBRepository.GetValue<long>(mkdRow, "TYPEOVERLAP_ID");
                    // Same drop-down pattern for the overlap type, also falling back to "Нет
                    // данных".
                    string floorType = dictTypeOverlap.ContainsKey(floorID) ? DBRepository.GetStringValue(dictTypeOverlap[floorID], "TYPEOVERLAP_NAME") : "Нет данных";
                    if (!string.IsNullOrEmpty(floorType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "floor_type", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep
                        {
                            ItemText = floorType, ItemAction = "Click"
                        });
                    }
                    
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "storeys_count", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_FLOORHOME") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "entrance_count", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_NUMENTRAN") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "elevators_count", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_LIFTCOUNT") });
                    // Areas pass FloatFormat; counts, numbers and free text are taken as stored.
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_total", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SHOME", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_residential", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SLIFETOTAL", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_private", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SLIFEPRIV", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_municipal", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SLIFEMUN", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_national", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SLIFEGOS", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_non_residential", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SUNLIFETOTAL", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_land", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_AREAFACT", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "area_territory", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_AREAHOMETO", FloatFormat) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "inventory_number", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_AREANUMINV") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cadastral_number", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_AREANUMKAD") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "flats_count", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_NUMFLAT") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "residents_count", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_NUMPEOPLE") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "accounts_count", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_NUMACCOUNT") });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "constuction_features", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_DESINGFEATURES") });
                    // The two thermal expense fields use the three-decimal format.
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "thermal_actual_expense", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SPECIFICHEAFLOWRATEFACT", FloatFormatL) });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "thermal_normative_expense", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_SPECIFICHEAFLOWRATENORM", FloatFormatL) });

                    string energyClass = DBRepository.GetStringValue(mkdRow, "MKD_CLASSENEF");
                    if (energyClass == "Е") energyClass = "E";  // Рус-Е и Анг-E для click не совпадают
                    // An empty class becomes "Нет данных", so the energy_efficiency drop-down pair
                    // is always added.
                    if (string.IsNullOrEmpty(energyClass))
                        energyClass = "Нет данных";
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "energy_efficiency", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep {
                        ItemText = energyClass, ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "energy_audit_date", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_DATAENINSP", DateFormat) });

                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "deterioration_total", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkdRow, "MKD_IZNOS", FloatFormat) });
                    // Each deterioration value is empty when its property row is absent, and uses
                    // the two-decimal format otherwise.
                    string deterFoundation = floorProp != null ? DBRepository.GetStringValue(floorProp, "MKDCOMMONPROPERTY_IZNOS", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "deterioration_foundation", ItemParemetr = "value", ItemValue = deterFoundation });
                    string deterBearingWalls = foundationProp != null ? DBRepository.GetStringValue(foundationProp, "MKDCOMMONPROPERTY_IZNOS", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "deterioration_bearing_walls", ItemParemetr = "value", ItemValue = deterBearingWalls});
                    string deterFloor = bearingWallsProp != null ? DBRepository.GetStringValue(bearingWallsProp, "MKDCOMMONPROPERTY_IZNOS", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "deterioration_floor", ItemParemetr = "value", ItemValue = deterFloor});

                    // The general tab saves with button 0 and leaves saveStepNumber unchanged.
                    if (settings.Save)
                        mainInfoSteps.AddRange(GetSaveHouseFormSteps(0));
                }

                // Конструктивные элементы
                if (settings.ExportConstract)
                {
                    // Structural elements tab: facade areas from the first MKDFRONT row, roof from
                    // MKDDRAIN, then basement, common areas and chute. Every value is empty when
                    // its row is missing.
                    mainInfoSteps.Add(new ItemStep { ItemText = "Конструктивные элементы дома", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 5000 });
                    string facadeAreaTotal = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_STOTAL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_total]", ItemParemetr = "value", ItemValue = facadeAreaTotal });
                    string facadeAreaPlasterized = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SPLASTER", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_plastered]", ItemParemetr = "value", ItemValue = facadeAreaPlasterized });
                    string facadeAreaUnplasterized = mkdFront != null  ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SNOTPLASTER", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_unplastered]", ItemParemetr = "value", ItemValue = facadeAreaUnplasterized});
                    string facadeAreaPanel = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SPANEL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_panel]", ItemParemetr = "value", ItemValue = facadeAreaPanel});
                    string facadeAreaTiled = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SPLITKA", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_tiled]", ItemParemetr = "value", ItemValue = facadeAreaTiled});
                    string facadeAreaSiding = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SSIDING", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_lined_siding]", ItemParemetr = "value", ItemValue = facadeAreaSiding});
                    string facadeAreaWooden = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SWOOD", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_wooden]", ItemParemetr = "value", ItemValue = facadeAreaWooden});
                    string facadeAreaPlasterInsulated = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SDECORPLASTER", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_insulated_decorative_plaster]", ItemParemetr = "value", ItemValue = facadeAreaPlasterInsulated});
                    string facadeAreaPanelInsulated = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SWARMEDPANEL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_insulated_tiles]", ItemParemetr = "value", ItemValue = facadeAreaPanelInsulated});
                    string facadeAreaSidingInsulated = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SWARMEDSIDING", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_insulated_siding]", ItemParemetr = "value", ItemValue = facadeAreaSidingInsulated});
                    string facadeAreaRiprap = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SBLINDAREA", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_riprap]", ItemParemetr = "value", ItemValue = facadeAreaRiprap});
                    string facadeAreaWoodenGlaze = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SGLAZINGCOMMONUSEWOOD", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_glazing_common_wooden]", ItemParemetr = "value", ItemValue = facadeAreaWoodenGlaze});
                    string facadeAreaPlasticGlaze = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SGLAZINGCOMMONUSEPLAST", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_glazing_common_plastic]", ItemParemetr = "value", ItemValue = facadeAreaPlasticGlaze});
                    string facadeAreaWoodenPrivateGlaze = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SGLAZINGPRIVUSEWOOD", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_glazing_individual_wooden]", ItemParemetr = "value", ItemValue = facadeAreaWoodenPrivateGlaze});
                    string facadeAreaPlasticPrivateGlaze = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SGLAZINGPRIVUSEPLASTIC", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_glazing_individual_plastic]", ItemParemetr = "value", ItemValue = facadeAreaPlasticPrivateGlaze});
                    string facadeMetalDoors = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SMETALDOORFILLING", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_door_fillings_metal]", ItemParemetr = "value", ItemValue = facadeMetalDoors});
                    string facadeDoorOthers = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_SOTHERDOORFILLING", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[area_door_fillings_others]", ItemParemetr = "value", ItemValue = facadeDoorOthers});
                    // Overhaul dates come from the *_LASTREPAIRYEARSTR columns as stored, without
                    // the date format.
                    string facadeDate = mkdFront != null ? DBRepository.GetStringValue(mkdFront, "MKDFRONT_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "facade[last_overhaul_date]", ItemParemetr = "value", ItemValue = facadeDate });

                    // Roof areas come from the first MKDDRAIN row, using the same null check as
                    // the facade fields.
                    string roofAreaTotal = mkdDrain != null ? DBRepository.GetStringValue(mkdDrain, "MKDDRAIN_STOTAL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "roof[area_total]", ItemParemetr = "value", ItemValue = roofAreaTotal });
                    string roofAreaPitched = mkdDrain != null ? DBRepository.GetStringValue(mkdDrain, "MKDDRAIN_SSHIVERPITCHED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "roof[area_pitched_slate]", ItemParemetr = "value", ItemValue = roofAreaPitched });
                    string roofAreaPitchedMetalic = mkdDrain != null ? DBRepository.GetStringValue(mkdDrain, "MKDDRAIN_SMETALPITCHED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "roof[area_pitched_metal]", ItemParemetr = "value", ItemValue = roofAreaPitchedMetalic });
                    string roofAreaPitchedOther = mkdDrain != null ? DBRepository.GetStringValue(mkdDrain, "MKDDRAIN_SOTHERPITCHED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "roof[area_pitched_others]", ItemParemetr = "value", ItemValue = roofAreaPitchedOther });
                    string roofAreaFlat = mkdDrain != null ? DBRepository.GetStringValue(mkdDrain, "MKDDRAIN_SFLAT", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "roof[area_flat]", ItemParemetr = "value", ItemValue = roofAreaFlat });
                    string roofDate = mkdDrain != null ? DBRepository.GetStringValue(mkdDrain, "MKDDRAIN_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "roof[last_overhaul_date]", ItemParemetr = "value", ItemValue = roofDate});

                    // With no basement row the ID is 0. A type missing from dictTypeBaseMent falls
                    // back to the lower-case "нет данных" option.
                    long mainBaseMentTypeID = mkdBasement != null ? DBRepository.GetValue<long>(mkdBasement, "TYPEBASEMENT_ID") : 0;
                    string mainBaseMentType = dictTypeBaseMent.ContainsKey(mainBaseMentTypeID) ? DBRepository.GetStringValue(dictTypeBaseMent[mainBaseMentTypeID], "TYPEBASEMENT_NAME") : "нет данных";
                    if (!string.IsNullOrEmpty(mainBaseMentType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "main[basement]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = mainBaseMentType, ItemAction = "Click" });
                    }
                    string mainArea = mkdBasement != null ? DBRepository.GetStringValue(mkdBasement, "MKDBASEMENT_STOTAL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "main[basement_area]", ItemParemetr = "value", ItemValue = mainArea });
                    string mainOverhaulDate = mkdBasement != null ? DBRepository.GetStringValue(mkdBasement, "MKDBASEMENT_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "main[basement_last_overhaul_date]", ItemParemetr = "value", ItemValue = mainOverhaulDate });

                    // Common-area size and overhaul date come from the first MKDCOMMONAREAS row,
                    // with the same null check.
                    string mainSpaceArea = mkdSpace != null ? DBRepository.GetStringValue(mkdSpace, "MKDCOMMONAREAS_STOTAL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "main[common_space_area]", ItemParemetr = "value", ItemValue = mainSpaceArea });
                    string mainSpaceOverhaulDate = mkdSpace != null ? DBRepository.GetStringValue(mkdSpace, "MKDCOMMONAREAS_LASTREPAIRYEARST") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "main[common_space_overhaul_date]", ItemParemetr = "value", ItemValue = mainSpaceOverhaulDate });

                    // The chute count is taken as stored, without a number format.
                    string mainChuteAmount = mkdChute != null ? DBRepository.GetStringValue(mkdChute, "MKDCHUTE_ST") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "main[chute_count]", ItemParemetr = "value", ItemValue = mainChuteAmount });
                    string mainChuteOverhaulDate = mkdChute != null ? DBRepository.GetStringValue(mkdChute, "MKDCHUTE_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "main[chute_last_overhaul_date]", ItemParemetr = "value", ItemValue = mainChuteOverhaulDate });

                    if (settings.Save)
                    {
                        mainInfoSteps.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                        saveStepNumber++;
                    }
                }

                // Инженерные системы
                if (settings.ExportIngener)
                {
                    // Engineering systems tab: heating, hot water, cold water, sewage, electricity
                    // and gas. Each has a system-type drop-down, a length, a last overhaul date
                    // and point counts, and most also have a meter-type drop-down.
                    mainInfoSteps.Add(new ItemStep { ItemText = "Инженерные системы", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 5000 });
                    long heatingTypeID = mkdHeating != null ? DBRepository.GetValue<long>(mkdHeating, "MKDHEATINGTYPE_ID") : 0;
                    // Heating falls back to "нет данных" when its type is unknown, so its pair is
                    // still added, and the text is trimmed before use. The other systems fall back
                    // to an empty string, which drops their drop-down pair.
                    string heatingType = dictHeatingType.ContainsKey(heatingTypeID) ? DBRepository.GetStringValue(dictHeatingType[heatingTypeID], "MKDHEATINGTYPE_NAMEREFORMA") : "нет данных";
                    if (!string.IsNullOrEmpty(heatingType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "heating[system_name]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = heatingType.Trim(), ItemAction = "Click" });
                    }
                    string heatingElevators = mkdHeating != null ? DBRepository.GetStringValue(mkdHeating, "MKDHEATING_ELEV") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[elevators]", ItemParemetr = "value", ItemValue = heatingElevators });
                    string heatingLength = mkdHeating != null ? DBRepository.GetStringValue(mkdHeating, "MKDHEATING_LENTUBE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[system_length]", ItemParemetr = "value", ItemValue = heatingLength });
                    string heatingDate = mkdHeating != null ? DBRepository.GetStringValue(mkdHeating, "MKDHEATING_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[last_overhaul_date]", ItemParemetr = "value", ItemValue = heatingDate });
                    string heatingCountPipe = mkdHeating != null ? DBRepository.GetStringValue(mkdHeating, "MKDHEATING_INPUTPOINTCOUNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[input_points_count]", ItemParemetr = "value", ItemValue = heatingCountPipe});
                    string heatingCountControl = mkdHeating != null ? DBRepository.GetStringValue(mkdHeating, "MKDHEATING_CONTROLNODECOUNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[control_nodes_count]", ItemParemetr = "value", ItemValue = heatingCountControl});
                    string heatingCountDevice = mkdHeating != null ? DBRepository.GetStringValue(mkdHeating, "MKDHEATING_ACCOUNTINGDEVICECNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[metering_devices_count]", ItemParemetr = "value", ItemValue = heatingCountDevice});
                    // heatingMeterID and heatingMeter are reused for the meter type of every later
                    // system. Each block reassigns both from its own row before use. An unknown ID
                    // drops that block's provisioning drop-down pair.
                    long heatingMeterID = mkdHeating != null ? DBRepository.GetValue<long>(mkdHeating, "TYPEACCOUNTINGDEVICE_ID") : 0;
                    string heatingMeter = dictTypeAccountingDevice.ContainsKey(heatingMeterID) ? DBRepository.GetStringValue(dictTypeAccountingDevice[heatingMeterID], "TYPEACCOUNTINGDEVICE_NAME") : string.Empty;
                    if (!string.IsNullOrEmpty(heatingMeter))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "heating[provisioning]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = heatingMeter, ItemAction = "Click" });
                    }

                    // Hot water type falls back to empty, so an unknown type adds no
                    // hwater[system_name] clicks.
                    long hotWSTypeID = mkdHot != null ? DBRepository.GetValue<long>(mkdHot, "MKDHOTWSTYPE_ID") : 0;
                    string hotWSType = dictHotWSType.ContainsKey(hotWSTypeID) ? DBRepository.GetStringValue(dictHotWSType[hotWSTypeID], "MKDHOTWSTYPE_NAMEREFORMA") : string.Empty;
                    if (!string.IsNullOrEmpty(hotWSType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "hwater[system_name]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = hotWSType, ItemAction = "Click" });
                    }
                    string hotWSLength = mkdHot != null ? DBRepository.GetStringValue(mkdHot, "MKDHOTWS_LENTUBE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hwater[system_length]", ItemParemetr = "value", ItemValue = hotWSLength});
                    string hotWSDate = mkdHot != null ? DBRepository.GetStringValue(mkdHot, "MKDHOTWS_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hwater[last_overhaul_date]", ItemParemetr = "value", ItemValue = hotWSDate});
                    string hotWSCountPipe = mkdHot != null ? DBRepository.GetStringValue(mkdHot, "MKDHOTWS_INPUTPOINTCOUNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hwater[input_points_count]", ItemParemetr = "value", ItemValue = hotWSCountPipe});
                    string hotWSCountControl = mkdHot != null ? DBRepository.GetStringValue(mkdHot, "MKDHOTWS_CONTROLNODECOUNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hwater[control_nodes_count]", ItemParemetr = "value", ItemValue = hotWSCountControl});
                    string hotWSDevice = mkdHot != null ? DBRepository.GetStringValue(mkdHot, "MKDHOTWS_ACCOUNTINGDEVICECNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hwater[metering_devices_count]", ItemParemetr = "value", ItemValue = hotWSDevice});
                    heatingMeterID = mkdHot != null ? DBRepository.GetValue<long>(mkdHot, "TYPEACCOUNTINGDEVICE_ID") : 0;
                    heatingMeter = dictTypeAccountingDevice.ContainsKey(heatingMeterID) ? DBRepository.GetStringValue(dictTypeAccountingDevice[heatingMeterID], "TYPEACCOUNTINGDEVICE_NAME") : string.Empty;
                    if (!string.IsNullOrEmpty(heatingMeter))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "hwater[provisioning]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = heatingMeter, ItemAction = "Click" });
                    }

                    long coldWSTypeID = mkdCold != null ? DBRepository.GetValue<long>(mkdCold, "MKDCOLDWSTYPE_ID") : 0;
                    string coldWSType = dictColdWSType.ContainsKey(coldWSTypeID) ? DBRepository.GetStringValue(dictColdWSType[coldWSTypeID], "MKDCOLDWSTYPE_NAMEREFORMA") : string.Empty;
                    if (!string.IsNullOrEmpty(coldWSType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "cwater[system_name]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = coldWSType, ItemAction = "Click" });
                    }
                    string coldWSLength = mkdCold != null ? DBRepository.GetStringValue(mkdCold, "MKDCOLDWS_LENTUBE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cwater[system_length]", ItemParemetr = "value", ItemValue = coldWSLength});
                    string coldWSDate = mkdCold != null ? DBRepository.GetStringValue(mkdCold, "MKDCOLDWS_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cwater[last_overhaul_date]", ItemParemetr = "value", ItemValue = coldWSDate});
                    string coldWSCountPipe = mkdCold != null ? DBRepository.GetStringValue(mkdCold, "MKDCOLDWS_INPUTPOINTCOUNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cwater[input_points_count]", ItemParemetr = "value", ItemValue = coldWSCountPipe});
                    // Cold water has no control_nodes_count step; its CONTROLDEVICECNT column
                    // fills metering_devices_count.
                    string coldWSCountControl = mkdCold != null ? DBRepository.GetStringValue(mkdCold, "MKDCOLDWS_CONTROLDEVICECNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cwater[metering_devices_count]", ItemParemetr = "value", ItemValue = coldWSCountControl});
                    heatingMeterID = mkdCold != null ? DBRepository.GetValue<long>(mkdCold, "TYPEACCOUNTINGDEVICE_ID") : 0;
                    heatingMeter = dictTypeAccountingDevice.ContainsKey(heatingMeterID) ?
                        DBRepository.GetStringValue(dictTypeAccountingDevice[heatingMeterID], "TYPEACCOUNTINGDEVICE_NAME") : string.Empty;
                    if (!string.IsNullOrEmpty(heatingMeter))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "cwater[provisioning]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = heatingMeter, ItemAction = "Click" });
                    }

                    long sewerTypeID = mkdSewer != null ? DBRepository.GetValue<long>(mkdSewer, "MKDSEVERAGETYPE_ID") : 0;
                    string sewerType = dictSeverageType.ContainsKey(sewerTypeID) ? DBRepository.GetStringValue(dictSeverageType[sewerTypeID], "MKDSEVERAGETYPE_NAMEREFORMA") : string.Empty;
                    if (!string.IsNullOrEmpty(sewerType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "sewerage[system_name]", ItemAction = "Click" });
                        // The sewage option text is lower-cased before the click; the other system
                        // types are used as stored.
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = sewerType.ToLower(), ItemAction = "Click" });
                    }
                    string sewerLength = mkdSewer != null ? DBRepository.GetStringValue(mkdSewer, "MKDSEVERAGE_LENTUBE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "sewerage[system_length]", ItemParemetr = "value", ItemValue = sewerLength});
                    string sewerDate = mkdSewer != null ? DBRepository.GetStringValue(mkdSewer, "MKDSEVERAGE_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "sewerage[last_overhaul_date]", ItemParemetr = "value", ItemValue = sewerDate});

                    long electroTypeID = mkdElectro != null ? DBRepository.GetValue<long>(mkdElectro, "MKDELECTRICITYTYPE_ID") : 0;
                    string electroType = dictElectricityType.ContainsKey(electroTypeID) ? DBRepository.GetStringValue(dictElectricityType[electroTypeID], "MKDELECTRICITYTYPE_NAMEREFORMA") : string.Empty;
                    if (!string.IsNullOrEmpty(electroType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "electro[system_name]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = electroType, ItemAction = "Click" });
                    }
                    string electroLength = mkdElectro != null ? DBRepository.GetStringValue(mkdElectro, "MKDELECTRICITY_LENCABLE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "electro[system_length]", ItemParemetr = "value", ItemValue = electroLength});
                    string electroDate = mkdElectro != null ? DBRepository.GetStringValue(mkdElectro, "MKDELECTRICITY_LASTREPAIRYEARST") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "electro[last_overhaul_date]", ItemParemetr = "value", ItemValue = electroDate});
                    string electroCountPipe = mkdElectro != null ? DBRepository.GetStringValue(mkdElectro, "MKDELECTRICITY_INPUTPOINTCOUNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "electro[input_points_count]", ItemParemetr = "value", ItemValue = electroCountPipe});
                    string electroCountControl = mkdElectro != null ? DBRepository.GetStringValue(mkdElectro, "MKDELECTRICITY_CONTROLDEVICECNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "electro[metering_devices_count]", ItemParemetr = "value", ItemValue = electroCountControl});
                    heatingMeterID = mkdElectro != null ? DBRepository.GetValue<long>(mkdElectro, "TYPEACCOUNTINGDEVICE_ID") : 0;
                    heatingMeter = dictTypeAccountingDevice.ContainsKey(heatingMeterID) ? DBRepository.GetStringValue(dictTypeAccountingDevice[heatingMeterID], "TYPEACCOUNTINGDEVICE_NAME") : string.Empty;
                    if (!string.IsNullOrEmpty(heatingMeter))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "electro[provisioning]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = heatingMeter, ItemAction = "Click" });
                    }

                    long gasTypeID = mkdGas != null ? DBRepository.GetValue<long>(mkdGas, "MKDGASTYPE_ID") : 0;
                    string gasType = dictGasType.ContainsKey(gasTypeID) ? DBRepository.GetStringValue(dictGasType[gasTypeID], "MKDGASTYPE_NAMEREFORMA") : string.Empty;
                    if (!string.IsNullOrEmpty(gasType))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "gas[system_name]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = gasType, ItemAction = "Click" });
                    }
                    string gasLength = mkdGas != null ? DBRepository.GetStringValue(mkdGas, "MKDGAS_LENTUBE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gas[system_length]", ItemParemetr = "value", ItemValue = gasLength});
                    // Gas adds a second length field filled from the LENTUBEBAD column.
                    string gasLengthBad = mkdGas != null ? DBRepository.GetStringValue(mkdGas, "MKDGAS_LENTUBEBAD", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gas[system_length_no_requirements]", ItemParemetr = "value", ItemValue = gasLengthBad});
                    string gasDate = mkdGas != null ? DBRepository.GetStringValue(mkdGas, "MKDGAS_LASTREPAIRYEARSTR") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gas[last_overhaul_date]", ItemParemetr = "value", ItemValue = gasDate });
                    string gasCountPipe = mkdGas != null ? DBRepository.GetStringValue(mkdGas, "MKDGAS_INPUTPOINTCOUNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gas[input_points_count]", ItemParemetr = "value", ItemValue = gasCountPipe});
                    string gasCountControl = mkdGas != null ? DBRepository.GetStringValue(mkdGas, "MKDGAS_CONTROLDEVICECNT") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gas[metering_devices_count]", ItemParemetr = "value", ItemValue = gasCountControl});
                    heatingMeterID = mkdGas != null ? DBRepository.GetValue<long>(mkdGas, "TYPEACCOUNTINGDEVICE_ID") : 0;
                    heatingMeter = dictTypeAccountingDevice.ContainsKey(heatingMeterID) ? 
                        DBRepository.GetStringValue(dictTypeAccountingDevice[heatingMeterID], "TYPEACCOUNTINGDEVICE_NAME") : string.Empty;
                    if (!string.IsNullOrEmpty(heatingMeter))
                    {
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = "gas[provisioning]", ItemAction = "Click" });
                        mainInfoSteps.Add(new ItemStep {
                            ItemText = heatingMeter, ItemAction = "Click" });
                    }
                    
                    if (settings.Save)
                    {
                        mainInfoSteps.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                        saveStepNumber++;
                    }
                }

                // Лифты
                if (settings.ExportLifts)
                {
                    // For each lift row the tab gets a click on "Добавить лифт", with
                    // EnabledStapName "Удалить лифт" and EnabledStapCount set to the lift count. A
                    // 500 pause follows, then fields indexed by the loop counter. For example the
                    // second lift writes elevators[1][number] through elevators[1][manufacturer].
                    // With no lift rows only the tab click, the wait and an optional save are
                    // added.
                    mainInfoSteps.Add(new ItemStep { ItemText = "Лифты", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 5000 });
                    for (int i = 0; i < mkdLifts.Count; i++)
                    {
                        var mkdLift = mkdLifts[i];
                        mainInfoSteps.Add(new ItemStep
                        {
                            ItemText = "Добавить лифт",
                            ItemClass = "x-btn-button",
                            ItemAction = "Click",
                            EnabledStapName = "Удалить лифт",
                            EnabledStapCount = mkdLifts.Count
                        });
                        // Placed between adding a lift and filling that lift's indexed fields.
                        mainInfoSteps.Add(new ItemStep() { ItemTimer = 500 });
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][number]", i), ItemParemetr = "value", 
                            ItemValue = DBRepository.GetStringValue(mkdLift, "MKDLIFT_PORCHNUM")});
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][factory_number]", i), ItemParemetr = "value", 
                            ItemValue = DBRepository.GetStringValue(mkdLift, "MKDLIFT_ZAVODNUM")});
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][stops_count]", i), ItemParemetr = "value", 
                            ItemValue = DBRepository.GetStringValue(mkdLift, "MKDLIFT_NOST")});
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][capacity]", i), ItemParemetr = "value", 
                            ItemValue = DBRepository.GetStringValue(mkdLift, "MKDLIFT_GRUZ")});
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][date_exploitation]", i), ItemParemetr = "value", 
                            ItemValue = DBRepository.GetStringValue(mkdLift, "MKDLIFT_YEARIN")});
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][date_last_repair]", i), ItemParemetr = "value", 
                            ItemValue = DBRepository.GetStringValue(mkdLift, "MKDLIFT_YEARREM")});
                        // The plan date uses DateFormat; the two year fields are taken as stored.
                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][plan_period]", i), ItemParemetr = "value", 
                            ItemValue = DBRepository.GetStringValue(mkdLift, "MKDLIFT_PLANCHANGEDATE", DateFormat) });

                        // The manufacturer comes from dictZavod and is empty when the ID is
                        // unknown.
                        long zavodID = DBRepository.GetValue<long>(mkdLift, "ZAVOD_ID");
                        string zavodValue = dictZavod.ContainsKey(zavodID) ? DBRepository.GetStringValue(dictZavod[zavodID], "ZAVOD_NAME") : string.Empty;

                        mainInfoSteps.Add(new ItemStep {
                            ItemName = string.Format("elevators[{0}][manufacturer]", i), ItemParemetr = "value", 
                            ItemValue = zavodValue});
                    }

                    // One save after all lifts, not one per lift.
                    if (settings.Save)
                    {
                        mainInfoSteps.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                        saveStepNumber++;
                    }
                }

                // Управление
                if (settings.ExportManage)
                {
                    // Management tab fields. Its save is held back until after the upload block,
                    // so one save follows both the text fields and any new files.
                    mainInfoSteps.Add(new ItemStep { ItemText = "Управление", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 5000 });
                    
                    string jobs = mkdManage != null ? DBRepository.GetStringValue(mkdManage, "MKDMANAGEFIRM_JOBS") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "periodic[jobs]", ItemParemetr = "value", ItemValue = jobs});
                    string res = mkdManage != null ? DBRepository.GetStringValue(mkdManage, "MKDMANAGEFIRM_RESPONSIBILITY") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "periodic[responsibility]", ItemParemetr = "value", ItemValue = res});
                    string notice = mkdManage != null ? DBRepository.GetStringValue(mkdManage, "MKDMANAGEFIRM_NOTICE") : string.Empty;
                    // Every "Нет" inside the notice text is replaced by "б/н", including
                    // occurrences within longer text.
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "periodic[notice]", ItemParemetr = "value", ItemValue = notice.Replace("Нет", "б/н")});
                    string terms = mkdManage != null ? DBRepository.GetStringValue(mkdManage, "MKDMANAGEFIRM_TERMSRESOURCESTSZ") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "periodic[termsServiceTszZsk]", ItemParemetr = "value", ItemValue = terms});
                    string cost = mkdManage != null ? DBRepository.GetStringValue(mkdManage, "MKDMANAGEFIRM_COSTSERVICE") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "periodic[costService]", ItemParemetr = "value", ItemValue = cost});
                    string resources = mkdManage != null ? DBRepository.GetStringValue(mkdManage, "MKDMANAGEFIRM_RESOURCESTSZZSK") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "periodic[resourcesTszZsk]", ItemParemetr = "value", ItemValue = resources});
                    
                }
            }
            
            // Загрузка файлов на вкладке "Управление"
            if (settings.ExportFiles)
            {
                // Under ExportOnlyFiles the management tab was not opened above, so it is opened
                // here with a 4000 wait.
                if (settings.ExportOnlyFiles)
                {
                    mainInfoSteps.Add(new ItemStep { ItemText = "Управление", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 4000 });
                }


                // Upload steps for the five management sections. A section adds files only when
                // its folder was found under the МКД archive folder. Files come first from its
                // "Все" subfolder, then from a subfolder named by Helper.CorrectPathName of
                // HOME_ADDRESS. Shared and per-house files therefore go to the same control.
                var fileSteps = new List<ItemStep>();
                foreach (var folder in filesPlace)
                {
                    string section = folder.Key;
                    int formPosition = folder.Value;
                    // The category number is used only for the stored-document check below.
                    int dbPosition = filesPlaceDB[section];
                    if (folders.ContainsKey(section))
                    {
                        string folderPath = folders[section];
                        List<string> files = new List<string>();
                        // Each subfolder is optional; a missing one adds no files.
                        string subFolderPath = folderPath + "\\" + "Все";
                        if (Directory.Exists(subFolderPath))
                        {
                            files.AddRange(Directory.GetFiles(subFolderPath));
                        }
                        subFolderPath = folderPath + "\\" + Helper.CorrectPathName(homeAddress);
                        if (Directory.Exists(subFolderPath))
                        {
                            files.AddRange(Directory.GetFiles(subFolderPath));
                        }
                        foreach (string file in files)
                        {
                            long fileSize = new FileInfo(file).Length;
                            string fileName = Path.GetFileName(file);
                            // A file is skipped when any stored document has the same REFORMASIZE,
                            // REFORMANAME and category. For example a 10240-byte "act.pdf" in
                            // "Стоимость услуг" is skipped if a category 3 document records that
                            // name and size. A renamed or resized file is uploaded again.
                            if (!mkdManageDocs.Any(o => DBRepository.GetValue<int>(o, "MKDMANAGEFIRMDOC_REFORMASIZE") == fileSize &&
                                        DBRepository.GetValue<string>(o, "MKDMANAGEFIRMDOC_REFORMANAME") == fileName &&
                                        DBRepository.GetValue<long>(o, "MKDMANAGEFIRMDOCCAT_ID") == dbPosition))
                            {
                                // Each upload is preceded by a pause of FileTimeDelay×1000, so
                                // FileTimeDelay 3 gives 3000. The "Добавить файл" step then
                                // carries the full path and the section's control position.
                                fileSteps.Add(new ItemStep() { ItemTimer = settings.FileTimeDelay * 1000 });
                                fileSteps.Add(new ItemStep { ItemText = "Добавить файл", ItemAction = "file", ItemValue = file, ItemNum = folder.Value });
                            }
                        }
                    }
                }
                // One 20000 timer follows the uploads, added only when at least one file was
                // queued.
                if (fileSteps.Count > 0)
                {
                    mainInfoSteps.AddRange(fileSteps);
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 20000 });
                }
            }

            // Back to the value tabs; the management save sits here, after the uploads.
            if (!settings.ExportOnlyFiles)
            {
                // The management tab is saved only when it was filled and Save is on.
                if (settings.ExportManage && settings.Save)
                {
                    mainInfoSteps.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                    saveStepNumber++;
                }
                
                // Поставщики услуг
                if (settings.ExportPostavshik)
                {
                    // Suppliers tab: six services in a fixed order. Each writes an INN, pauses
                    // 2000, then writes a name and description from dictFirms, and every one of
                    // these field steps is marked AllowOneStapBreak and EnabledStapBreak. A
                    // missing service row or unknown firm gives empty values.
                    mainInfoSteps.Add(new ItemStep { ItemText = "Поставщики услуг", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 4000 });

                    var mhs = hs;
                    // With no service row the firm ID is 0, and the three lookups below are made
                    // with key 0.
                    long mhsFirmID = mhs != null ? DBRepository.GetValue<long>(mhs, "FIRM_ID_RESOURCE") : 0;
                    string mhsFirmINN = dictFirms.ContainsKey(mhsFirmID) ? DBRepository.GetStringValue(dictFirms[mhsFirmID], "FIRM_INN") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[inn]", ItemParemetr = "value", ItemValue = mhsFirmINN, AllowOneStapBreak = true, EnabledStapBreak = true });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 2000 });
                    string mhsName = dictFirms.ContainsKey(mhsFirmID) ? DBRepository.GetStringValue(dictFirms[mhsFirmID], "FIRM_NAME") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[title]", ItemParemetr = "value", ItemValue = mhsName, AllowOneStapBreak = true, EnabledStapBreak = true });
                    string mhsInfo = dictFirms.ContainsKey(mhsFirmID) ? DBRepository.GetStringValue(dictFirms[mhsFirmID], "FIRM_ADDITINFO") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "heating[description]", ItemParemetr = "value", ItemValue = mhsInfo, AllowOneStapBreak = true, EnabledStapBreak = true });
                    // With CheckUO on and a non-null MKDPUBLICSERVICE_ISMANORG, one step carries
                    // that value in Chacked and targets the "Поставляется через УО" element
                    // numbered 0.
                    int? mhsServ = mhs != null ? DBRepository.GetValue<int?>(mhs, "MKDPUBLICSERVICE_ISMANORG") : null;
                    if (settings.CheckUO && mhsServ != null)
                        mainInfoSteps.Add(new ItemStep {
                            Chacked = mhsServ.Value, 
                            ItemText = "Поставляется через УО", ItemAction = "Click", ItemNum = 0, AllowOneStapBreak = true, EnabledStapBreak = true});

                    // Electricity repeats the heating block; its "Поставляется через УО" step
                    // targets element 1.
                    var mes = es;
                    long mesFirmID = mes != null ? DBRepository.GetValue<long>(mes, "FIRM_ID_RESOURCE") : 0;
                    string mesFirmINN = dictFirms.ContainsKey(mesFirmID) ? DBRepository.GetStringValue(dictFirms[mesFirmID], "FIRM_INN") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "electricity[inn]", ItemParemetr = "value", ItemValue = mesFirmINN, AllowOneStapBreak = true, EnabledStapBreak = true });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 2000 });
                    string mesName = dictFirms.ContainsKey(mesFirmID) ? DBRepository.GetStringValue(dictFirms[mesFirmID], "FIRM_NAME") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "electricity[title]", ItemParemetr = "value", ItemValue = mesName, AllowOneStapBreak = true, EnabledStapBreak = true });
                    string mesInfo = dictFirms.ContainsKey(mesFirmID) ? DBRepository.GetStringValue(dictFirms[mesFirmID], "FIRM_ADDITINFO") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "electricity[description]", ItemParemetr = "value", ItemValue = mesInfo, AllowOneStapBreak = true, EnabledStapBreak = true });
                    int? mesServ = mes != null ? DBRepository.GetValue<int?>(mes, "MKDPUBLICSERVICE_ISMANORG") : null;
                    if (settings.CheckUO && mesServ != null)
                        mainInfoSteps.Add(new ItemStep {
                            Chacked = mesServ.Value, 
                            ItemText = "Поставляется через УО", ItemAction = "Click", ItemNum = 1, AllowOneStapBreak = true, EnabledStapBreak = true });

                    var mgs = gs;
                    long mgsFirmID = mgs != null ? DBRepository.GetValue<long>(mgs, "FIRM_ID_RESOURCE") : 0;
                    string mgsFirmINN = dictFirms.ContainsKey(mgsFirmID) ? DBRepository.GetStringValue(dictFirms[mgsFirmID], "FIRM_INN") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gaz[inn]", ItemParemetr = "value", ItemValue = mgsFirmINN, AllowOneStapBreak = true, EnabledStapBreak = true });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 2000 });
                    string mgsName = dictFirms.ContainsKey(mgsFirmID) ? DBRepository.GetStringValue(dictFirms[mgsFirmID], "FIRM_NAME") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gaz[title]", ItemParemetr = "value", ItemValue = mgsName, AllowOneStapBreak = true, EnabledStapBreak = true });
                    string mgsInfo = dictFirms.ContainsKey(mgsFirmID) ? DBRepository.GetStringValue(dictFirms[mgsFirmID], "FIRM_ADDITINFO") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "gaz[description]", ItemParemetr = "value", ItemValue = mgsInfo, AllowOneStapBreak = true, EnabledStapBreak = true });
                    int? mgsServ = mgs != null ? DBRepository.GetValue<int?>(mgs, "MKDPUBLICSERVICE_ISMANORG") : null;
                    if (settings.CheckUO && mgsServ != null)
                        mainInfoSteps.Add(new ItemStep {
                            Chacked = mgsServ.Value, 
                            ItemText = "Поставляется через УО", ItemAction = "Click", ItemNum = 2, AllowOneStapBreak = true, EnabledStapBreak = true });

                    var mhws = hws;
                    long mhwsFirmID = mhws != null ? DBRepository.GetValue<long>(mhws, "FIRM_ID_RESOURCE") : 0;
                    string mhwsFirmINN = dictFirms.ContainsKey(mhwsFirmID) ? DBRepository.GetStringValue(dictFirms[mhwsFirmID], "FIRM_INN") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hot_water[inn]", ItemParemetr = "value", ItemValue = mhwsFirmINN, AllowOneStapBreak = true, EnabledStapBreak = true  });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 2000 });
                    string mhwsName = dictFirms.ContainsKey(mhwsFirmID) ? DBRepository.GetStringValue(dictFirms[mhwsFirmID], "FIRM_NAME") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hot_water[title]", ItemParemetr = "value", ItemValue = mhwsName, AllowOneStapBreak = true, EnabledStapBreak = true  });
                    string mhwsInfo = dictFirms.ContainsKey(mhwsFirmID) ? DBRepository.GetStringValue(dictFirms[mhwsFirmID], "FIRM_ADDITINFO") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "hot_water[description]", ItemParemetr = "value", ItemValue = mhwsInfo, AllowOneStapBreak = true, EnabledStapBreak = true  });
                    int? mhwsServ = mhws != null ? DBRepository.GetValue<int?>(mhws, "MKDPUBLICSERVICE_ISMANORG") : null;
                    if (settings.CheckUO && mhwsServ != null)
                        mainInfoSteps.Add(new ItemStep
                        {
                            Chacked = mhwsServ.Value, 
                            ItemText = "Поставляется через УО", ItemAction = "Click", 
                            ItemNum = 3, AllowOneStapBreak = true, EnabledStapBreak = true });

                    var mcws = cws;
                    long mcwsFirmID = mcws != null ? DBRepository.GetValue<long>(mcws, "FIRM_ID_RESOURCE") : 0;
                    string mcwsFirmINN = dictFirms.ContainsKey(mcwsFirmID) ? DBRepository.GetStringValue(dictFirms[mcwsFirmID], "FIRM_INN") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cold_water[inn]", ItemParemetr = "value", ItemValue = mcwsFirmINN, AllowOneStapBreak = true, EnabledStapBreak = true  });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 2000 });
                    string mcwsName = dictFirms.ContainsKey(mcwsFirmID) ? DBRepository.GetStringValue(dictFirms[mcwsFirmID], "FIRM_NAME") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cold_water[title]", ItemParemetr = "value", ItemValue = mcwsName, AllowOneStapBreak = true, EnabledStapBreak = true  });
                    string mcwsInfo = dictFirms.ContainsKey(mcwsFirmID) ? DBRepository.GetStringValue(dictFirms[mcwsFirmID], "FIRM_ADDITINFO") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "cold_water[description]", ItemParemetr = "value", ItemValue = mcwsInfo, AllowOneStapBreak = true, EnabledStapBreak = true  });
                    int? mcwsServ = mcws != null ? DBRepository.GetValue<int?>(mcws, "MKDPUBLICSERVICE_ISMANORG") : null;
                    if (settings.CheckUO && mcwsServ != null)
                        mainInfoSteps.Add(new ItemStep {
                            Chacked = mcwsServ.Value, 
                            ItemText = "Поставляется через УО", ItemAction = "Click", 
                            ItemNum = 4, AllowOneStapBreak = true, EnabledStapBreak = true  });

                    // Drainage is the sixth service block, and its "Поставляется через УО" step
                    // targets element 5.
                    var mdrain = sw;
                    long mdrainFirmID = mdrain != null ? DBRepository.GetValue<long>(mdrain, "FIRM_ID_RESOURCE") : 0;
                    string mdrainFirmINN = dictFirms.ContainsKey(mdrainFirmID) ? DBRepository.GetStringValue(dictFirms[mdrainFirmID], "FIRM_INN") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "drainage[inn]", ItemParemetr = "value", ItemValue = mdrainFirmINN, AllowOneStapBreak = true, EnabledStapBreak = true });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 2000 });
                    string mdrainName = dictFirms.ContainsKey(mdrainFirmID) ? DBRepository.GetStringValue(dictFirms[mdrainFirmID], "FIRM_NAME") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "drainage[title]", ItemParemetr = "value", ItemValue = mdrainName, AllowOneStapBreak = true, EnabledStapBreak = true });
                    string mdrainInfo = dictFirms.ContainsKey(mdrainFirmID) ? DBRepository.GetStringValue(dictFirms[mdrainFirmID], "FIRM_ADDITINFO") : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "drainage[description]", ItemParemetr = "value", ItemValue = mdrainInfo, AllowOneStapBreak = true, EnabledStapBreak = true });
                    int? mdrainServ = mdrain != null ? DBRepository.GetValue<int?>(mdrain, "MKDPUBLICSERVICE_ISMANORG") : null;
                    if (settings.CheckUO && mdrainServ != null)
                        mainInfoSteps.Add(new ItemStep {
                            Chacked = mdrainServ.Value, 
                            ItemText = "Поставляется через УО", ItemAction = "Click", ItemNum = 5, AllowOneStapBreak = true, EnabledStapBreak = true });
                    
                    if (settings.Save)
                    {
                        mainInfoSteps.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                        saveStepNumber++;
                    }
                }

                // Финансовые показатели
                if (settings.ExportFinance)
                {
                    // Finance tab: house-wide figures from the first MKDMONTHFIN row, then
                    // per-service figures from the monthly service rows. All use FloatFormat and
                    // are empty when their row is missing.
                    mainInfoSteps.Add(new ItemStep { ItemText = "Финансы", ItemAction = "Click" });
                    mainInfoSteps.Add(new ItemStep() { ItemTimer = 4000 });

                    // Финансовая информация (МКД)
                    string mfIncomeManage = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_INCOMEMANAGE", FloatFormat) : string.Empty;
                    // House-wide figures: income, costs, owner debt and charges, claim payments,
                    // repair and beautification work, and the raised-funds breakdown.
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_management", ItemParemetr = "value", ItemValue = mfIncomeManage });
                    string incomeCommonProp = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_INCOMEMANAGECOMMON", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_management_common_property", ItemParemetr = "value", ItemValue = incomeCommonProp });
                    string costsManage = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_COSTSMANAGE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "management_costs", ItemParemetr = "value", ItemValue = costsManage });
                    string debtOwnersTotal = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_DEBTOWNERSTOTAL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "debt_owners_total", ItemParemetr = "value", ItemValue = debtOwnersTotal });
                    string chargedOwnersTotal = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_CHARGEDOWNERSTOTAL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "charged_owners_total", ItemParemetr = "value", ItemValue = chargedOwnersTotal });
                    string paymentCompens = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_PAIMENTCLAIMCOMPENS", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "payment_claims_compensation", ItemParemetr = "value", ItemValue = paymentCompens });
                    string paymentRefusal = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_PAIMENTCLAIMREFUSAL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "payment_claims_refusal", ItemParemetr = "value", ItemValue = paymentRefusal });
                    string paymentNotDev = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_PAIMENTCLAIMNOTDEL", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "payment_claims_not_delivered", ItemParemetr = "value", ItemValue = paymentNotDev });
                    string repaitWork = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_REPAIRWORK", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "repair_work", ItemParemetr = "value", ItemValue = repaitWork });
                    string beautyWork = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_BEAUTYWORK", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "beautification_work", ItemParemetr = "value", ItemValue = beautyWork });
                    string raisedFundsSubsid = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_RAISEDFUNDSSUBSID", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "raised_funds_subsidies", ItemParemetr = "value", ItemValue = raisedFundsSubsid });
                    string raisedFundsCredit = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_RAISEDFUNDCREDITS", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "raised_funds_credits", ItemParemetr = "value", ItemValue = raisedFundsCredit });
                    string raisedFundsLising = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_RAISEDFUNDLEASING", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "raised_funds_leasing", ItemParemetr = "value", ItemValue = raisedFundsLising });
                    string raisedFundsService = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_RAISEDFUNDENERGY", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "raised_funds_energy_service", ItemParemetr = "value", ItemValue = raisedFundsService });
                    string raisedFundsContrib = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_RAISEDFUNDCONTRIB", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "raised_funds_contributions", ItemParemetr = "value", ItemValue = raisedFundsContrib });
                    string rainsedFundsOthers = mkdMonthFin != null ? DBRepository.GetStringValue(mkdMonthFin, "MKDMONTHFIN_RAISEDFUNDOTHERS", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "raised_funds_others", ItemParemetr = "value", ItemValue = rainsedFundsOthers });

                    // Финансовая информация (услуги)
                    string incomeSupHeat = mfHs != null ? DBRepository.GetStringValue(mfHs, "MKDPUBSERVMONTHINFO_INCOMESUP", FloatFormat) : string.Empty;
                    // Per-service fields follow the order heating, electricity, gas, hot water,
                    // cold water, wastewater. Income, debt and charged amounts use all six
                    // services.
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_supply_heating", ItemParemetr = "value", ItemValue = incomeSupHeat });
                    string incomeSupElectr = mfEs != null ? DBRepository.GetStringValue(mfEs, "MKDPUBSERVMONTHINFO_INCOMESUP", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_supply_electricity", ItemParemetr = "value", ItemValue = incomeSupElectr });
                    string incomeSupGaz = mfGs != null ? DBRepository.GetStringValue(mfGs, "MKDPUBSERVMONTHINFO_INCOMESUP", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_supply_gaz", ItemParemetr = "value", ItemValue = incomeSupGaz });
                    string incomeSupHotW = mfHws != null ? DBRepository.GetStringValue(mfHws, "MKDPUBSERVMONTHINFO_INCOMESUP", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_supply_hot_water", ItemParemetr = "value", ItemValue = incomeSupHotW });
                    string incomeSupColdW = mfCws != null ? DBRepository.GetStringValue(mfCws, "MKDPUBSERVMONTHINFO_INCOMESUP", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_supply_cold_water", ItemParemetr = "value", ItemValue = incomeSupColdW });
                    string incomeSupWasteW = mfSw != null ? DBRepository.GetStringValue(mfSw, "MKDPUBSERVMONTHINFO_INCOMESUP", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "income_supply_wastewater", ItemParemetr = "value", ItemValue = incomeSupWasteW });
                    string debtHeat = mfHs != null ? DBRepository.GetStringValue(mfHs, "MKDPUBSERVMONTHINFO_DUTYEND", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "debt_owners_heating", ItemParemetr = "value", ItemValue = debtHeat });
                    string debtElectr = mfEs != null ? DBRepository.GetStringValue(mfEs, "MKDPUBSERVMONTHINFO_DUTYEND", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "debt_owners_electricity", ItemParemetr = "value", ItemValue = debtElectr });
                    string debtGaz = mfGs != null ? DBRepository.GetStringValue(mfGs, "MKDPUBSERVMONTHINFO_DUTYEND", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "debt_owners_gaz", ItemParemetr = "value", ItemValue = debtGaz });
                    string debtHotW = mfHws != null ? DBRepository.GetStringValue(mfHws, "MKDPUBSERVMONTHINFO_DUTYEND", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "debt_owners_hot_water", ItemParemetr = "value", ItemValue = debtHotW });
                    string debtColdW = mfCws != null ? DBRepository.GetStringValue(mfCws, "MKDPUBSERVMONTHINFO_DUTYEND", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "debt_owners_cold_water", ItemParemetr = "value", ItemValue = debtColdW });
                    string debtWasteW = mfSw != null ? DBRepository.GetStringValue(mfSw, "MKDPUBSERVMONTHINFO_DUTYEND", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "debt_owners_wastewater", ItemParemetr = "value", ItemValue = debtWasteW });
                    string chargedHeat = mfHs != null ? DBRepository.GetStringValue(mfHs, "MKDPUBSERVMONTHINFO_LEVIED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "charged_services_heating", ItemParemetr = "value", ItemValue = chargedHeat });
                    string chargedElectr = mfEs != null ? DBRepository.GetStringValue(mfEs, "MKDPUBSERVMONTHINFO_LEVIED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "charged_services_electricity", ItemParemetr = "value", ItemValue = chargedElectr });
                    string chargedGaz = mfGs != null ? DBRepository.GetStringValue(mfGs, "MKDPUBSERVMONTHINFO_LEVIED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "charged_services_gaz", ItemParemetr = "value", ItemValue = chargedGaz });
                    string chargedHotW = mfHws != null ? DBRepository.GetStringValue(mfHws, "MKDPUBSERVMONTHINFO_LEVIED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "charged_services_hot_water", ItemParemetr = "value", ItemValue = chargedHotW });
                    string chargedColdW = mfCws != null ? DBRepository.GetStringValue(mfCws, "MKDPUBSERVMONTHINFO_LEVIED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "charged_services_cold_water", ItemParemetr = "value", ItemValue = chargedColdW });
                    string chargedWasteW = mfSw != null ? DBRepository.GetStringValue(mfSw, "MKDPUBSERVMONTHINFO_LEVIED", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "charged_services_wastewater", ItemParemetr = "value", ItemValue = chargedWasteW });
                    // Paid services and paid resources stop at cold water, so wastewater has no
                    // fields in these two groups.
                    string paidHeat = mfHs != null ? DBRepository.GetStringValue(mfHs, "MKDPUBSERVMONTHINFO_SUMSALE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_services_heating", ItemParemetr = "value", ItemValue = paidHeat });
                    string paidElectr = mfEs != null ? DBRepository.GetStringValue(mfEs, "MKDPUBSERVMONTHINFO_SUMSALE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_services_electricity", ItemParemetr = "value", ItemValue = paidElectr });
                    string paidGaz = mfGs != null ? DBRepository.GetStringValue(mfGs, "MKDPUBSERVMONTHINFO_SUMSALE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_services_gaz", ItemParemetr = "value", ItemValue = paidGaz });
                    string paidHotW = mfHws != null ? DBRepository.GetStringValue(mfHws, "MKDPUBSERVMONTHINFO_SUMSALE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_services_hot_water", ItemParemetr = "value", ItemValue = paidHotW });
                    string paidColdW = mfCws != null ? DBRepository.GetStringValue(mfCws, "MKDPUBSERVMONTHINFO_SUMSALE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_services_cold_water", ItemParemetr = "value", ItemValue = paidColdW });
                    string paidHeatR = mfHs != null ? DBRepository.GetStringValue(mfHs, "MKDPUBSERVMONTHINFO_PAIDHOUSE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_resources_heating", ItemParemetr = "value", ItemValue = paidHeatR });
                    string paidElectrR = mfEs != null ? DBRepository.GetStringValue(mfEs, "MKDPUBSERVMONTHINFO_PAIDHOUSE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_resources_electricity", ItemParemetr = "value", ItemValue = paidElectrR });
                    string paidGazR = mfGs != null ? DBRepository.GetStringValue(mfGs, "MKDPUBSERVMONTHINFO_PAIDHOUSE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_resources_gaz", ItemParemetr = "value", ItemValue = paidGazR });
                    string paidHotWR = mfHws != null ? DBRepository.GetStringValue(mfHws, "MKDPUBSERVMONTHINFO_PAIDHOUSE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_resources_hot_water", ItemParemetr = "value", ItemValue = paidHotWR });
                    string paidColdWR = mfCws != null ? DBRepository.GetStringValue(mfCws, "MKDPUBSERVMONTHINFO_PAIDHOUSE", FloatFormat) : string.Empty;
                    mainInfoSteps.Add(new ItemStep {
                        ItemName = "paid_resources_cold_water", ItemParemetr = "value", ItemValue = paidColdWR });

                    if (settings.Save)
                    {
                        mainInfoSteps.AddRange(GetSaveHouseFormSteps(saveStepNumber));
                        saveStepNumber++;
                    }
                }
            }
            
            #endregion Финансовые показатели

            // A closing 1000 timer; its positive timer keeps it through the NotEmptyOnly filter.
            mainInfoSteps.Add(new ItemStep() { ItemTimer = 1000 });

            // The culture is restored before filtering, since all values already exist as strings.
            // With NotEmptyOnly a tab step is kept if it has a value, is a "Click" or has a
            // positive timer, and is dropped if its value is "Нет данных" or "нет данных". An
            // empty area_land field is removed. An option click whose ItemText is "Нет данных"
            // stays, because only ItemValue is checked.
            Thread.CurrentThread.CurrentCulture = currCult;
            // Оставляем только непустые значения
            if (settings.NotEmptyOnly)
                rules.AddRange(mainInfoSteps.Where(r =>
                    (!String.IsNullOrEmpty(r.ItemValue) || r.ItemAction == "Click" || r.ItemTimer > 0) &&
                    r.ItemValue != "Нет данных" && r.ItemValue != "нет данных"
                ));
            else
                rules.AddRange(mainInfoSteps);

            // rules now holds the navigation steps followed by the tab steps, filtered or not.
            return rules;
        }

        /// <summary>
        /// Appends upload steps for one questionnaire tab. For each document type of razdelName it
        /// reads the folder ImportFilesPath\inn\Архив\year\Анкета\razdelName\type, for example
        /// ...\2015\Анкета\Финансовые показатели\Протоколы общих собраний. For every file it adds a
        /// FileTimeDelay×1000 pause and a "Добавить файл" step at that type's position, 3 in this
        /// example. Missing folders are passed over, and files are not checked against stored
        /// documents.
        /// </summary>
        private static void AddFileSteps(ReformaExportSettings731 settings, string inn, string razdelName, List<ItemStep> rules)
        {
            List<ItemStep> fileSteps = new List<ItemStep>();
            // razdelName must be an outer key of GetAnketaFilesInfo, or the indexer throws
            // KeyNotFoundException.
            foreach (var file in GetAnketaFilesInfo()[razdelName])   // сохраняем файлы
            {
                string fileType = file.Key;
                int formPosition = file.Value;
                // Both key levels become folder names, so the folder names on disk must match the
                // dictionary keys exactly.
                string folderPath = String.Format("{0}\\{1}\\Архив\\{2}\\Анкета\\{3}\\{4}", settings.ImportFilesPath, inn,
                        settings.ArchiveYear, razdelName, fileType);
                if (Directory.Exists(folderPath))
                {
                    List<string> files = new List<string>();
                    files.AddRange(Directory.GetFiles(folderPath));
                    foreach (string f in files)
                    {
                        long fileSize = new FileInfo(f).Length;
                        string fileName = Path.GetFileName(f);

                        // Each file gets its own pause before the "Добавить файл" step.
                        fileSteps.Add(new ItemStep() { ItemTimer = settings.FileTimeDelay * 1000 });
                        fileSteps.Add(new ItemStep { ItemText = "Добавить файл", ItemAction = "file", ItemValue = f, ItemNum = file.Value });
                    }
                }
            }
            // A single 20000 timer follows the batch, added only when at least one file was found.
            if (fileSteps.Count > 0)
            {
                rules.AddRange(fileSteps);
                rules.Add(new ItemStep() { ItemTimer = 20000 });
            }
        }

        /// <summary>
        /// Treats DBNull.Value, and any value whose Convert.ToString result is null or empty, as
        /// empty.
        /// </summary>
        private static bool IsNullOrEmpty(object value)
        {
            if (value == DBNull.Value) return true;

            // For example null and "" give true, while 0 gives false because it converts to "0".
            return String.IsNullOrEmpty(Convert.ToString(value));
        }
    }
}
