/*
 * Loads data parsed from the housing-reform disclosure source into the database set. There are two
 * paths: the newer nested structure (organization questionnaire plus per-house sections), or, when
 * Load882 is off, the archive structure through reforma_v1.Fill. FillDataBase lets the base class
 * prepare, switches off auto-commit and clears user data. It then copies section after section
 * into FIRM, MKD and their child tables, resolving reference IDs by name and saving attached files
 * into folders chosen by ReformaFilePathHelper882. The questionnaire step builds that path helper
 * from the firm's INN; the house step reuses it or builds its own. Everything ends with Save and
 * one Commit.
 */
using GkhImport.ImportCore;
using DBSetExtension;
using FenveVik.Export;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GkhImport.Form
{
    public partial class Form_reformagkh : ImportBase
    {
        /// <summary>
        /// Entry point of the database fill; the three paths are only handed on to the base
        /// implementation. If nothing throws, every row written below reaches the database through
        /// the Save and Commit at the end. An exception anywhere in between leaves Commit uncalled,
        /// so nothing of this run is committed.
        /// </summary>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // Both objects are used throughout. import supplies the parsed sections and the
            // organization name. setting supplies the switches (OnlyDownload, Load882,
            // ProcessAnketa, ProcessMKDList, OrgInn, YearCompleteWork, SaveFilesIntoDB) that pick
            // which branches run and which year of planned costs is kept.
            var import = (ReformaStructure) importFormStructure;
            var setting = importSetting as FormSetting.Setting_reformagkh;
            // Download-only mode stops here, before base.FillDataBase is called, so no database
            // work is done at all. Clearing SaveDataSet first marks the data set as not to be
            // saved.
            if (setting.OnlyDownload)
            {
                SaveDataSet = false;
                return;
            }

            // Must run before the set is touched below; dbPath, the client library path and the
            // cache path are passed on unchanged and are not used anywhere else in this method.
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);
            // Only the log message depends on SaveFilesIntoDB here; the file saving itself goes
            // through the SaveFilesInFolder calls further down, each of which receives the whole
            // setting.
            if (setting.SaveFilesIntoDB)
                Logs.WriteLogInfo("Обработка данных и сохранение файлов в БД...");

            // With auto-commit off, every row change below accumulates until set.Commit at the end
            // of the method, so the whole import is committed as one unit rather than row by row.
            set.AutoCommit = false;
            // Called before any row is added, so nothing written by this run is cleared by it.
            FormHelper.ClearUserData(set);
            // Load882 selects the newer nested structure handled in this block. Otherwise the
            // archive branch at the end delegates organization and houses to reforma_v1.Fill.
            if (setting.Load882)
            {
                #region Обработка json в случае загрузки из 882-ой 
                // These locals are shared by every section of both parts below; each section
                // reassigns them before reading its own values, so their declared state at this
                // point does not matter.
                ReformaStructure.Table Table;
                ReformaStructure.Row Row;
                ReformaStructure.InsideTable InsideTable;
                // Stays null unless the questionnaire part runs. The house part checks for null
                // and builds it itself, so every SaveFilesInFolder call in that part has a helper
                // to compute folders from.
                ReformaFilePathHelper882 pathHelper = null;

                // The questionnaire is parsed only when no OrgInn is configured. With OrgInn set,
                // the firm rows are not touched here, and the house part takes its INN straight
                // from the setting.
                if (setting.ProcessAnketa && string.IsNullOrEmpty(setting.OrgInn))
                {
                    // FIRM is found or created with FIRM_NAME equal to the imported organization
                    // name. FIRMEXTEN is then keyed on that firm's FIRM_ID, so both rows describe
                    // the same firm and later FIRMLICENSE and FIRMOFFENSE rows hang off the same
                    // FIRM_ID.
                    var firm = set.GetRowOrNew("FIRM", DBSetExtension.DBSelectMode.Select,
                        "FIRM_NAME", import.OrganizationName);
                    var firmexten = set.GetRowOrNew("FIRMEXTEN", DBSetExtension.DBSelectMode.Select,
                        "FIRM_ID", firm["FIRM_ID", DBRowFieldMode.Set]);

                    // When the general-information table is absent, the firm keeps the values it
                    // already had, and the INN read after this block comes from the existing row.
                    Table = import.OrganizationInfo["Общие сведения об организации"];
                    if (Table != null)
                    {
                        // Each field takes the Value of the table row whose label equals the
                        // quoted questionnaire text, so labels here are matched against the source
                        // wording as it stands.
                        firm["FIRM_FULLNAME", DBRowFieldMode.Set] = Table[@"Фирменное наименование юридического лица (согласно уставу организации)"].Value;
                        // FIRM_NAME, the key used in the lookup above, is overwritten here with
                        // the short name from the table.
                        firm["FIRM_NAME", DBRowFieldMode.Set] = Table[@"Сокращенное наименование"].Value;
                        firm["FIRM_ORGFORM", DBRowFieldMode.Set] = Table[@"Организационно-правовая форма"].Value;
                        firm["FIRM_FIO", DBRowFieldMode.Set] = Table[@"ФИО руководителя"].Value;
                        firm["FIRM_INN", DBRowFieldMode.Set] = Table[@"Идентификационный номер налогоплательщика (ИНН)"].Value;
                        firm["FIRM_NUMBEROGRN", DBRowFieldMode.Set] = Table[@"Основной государственный регистрационный номер / основной государственный регистрационный номер индивидуального предпринимателя (ОГРН/ ОГРНИП)"].Value;
                        firm["FIRM_ADDRESSLEG", DBRowFieldMode.Set] = Table[@"Место государственной регистрации юридического лица (адрес юридического лица)"].Value;
                        firm["FIRM_ADDRESSACT", DBRowFieldMode.Set] = Table[@"Адрес фактического местонахождения органов управления"].Value;
                        firm["FIRM_ADDRESSMAIL", DBRowFieldMode.Set] = Table[@"Почтовый адрес"].Value;
                        firm["FIRM_MODEOPERAT", DBRowFieldMode.Set] = Table[@"Режим работы, в т. ч. часы личного приема граждан"].Value;

                        // The dispatch service entry has no value of its own that is stored; its
                        // address, phones and work mode are read from three sub rows through
                        // SubRow.
                        Row = Table[@"Сведения о работе диспетчерской службы:"];
                        firm["FIRM_DISPSERVADDRESS", DBRowFieldMode.Set] = Row.SubRow("Адрес диспетчерской службы").Value;
                        firm["FIRM_DISPSERVPHONES", DBRowFieldMode.Set] = Row.SubRow("Контактные телефоны диспетчерской службы").Value;
                        firm["FIRM_DISPSERVWORKMODE", DBRowFieldMode.Set] = Row.SubRow("Режим работы диспетчерской службы").Value;

                        firm["FIRM_TELEPHONE", DBRowFieldMode.Set] = Table[@"Контактные телефоны"].Value;
                        firm["FIRM_FAX", DBRowFieldMode.Set] = Table[@"Факс"].Value;
                        firm["FIRM_EMAIL", DBRowFieldMode.Set] = Table[@"Адрес электронной почты (при наличии)"].Value;
                        firm["FIRM_SITE", DBRowFieldMode.Set] = Table[@"Официальный сайт в сети Интернет (при наличии)"].Value;
                        firm["FIRM_SHARERF", DBRowFieldMode.Set] = Table[@"Доля участия субъекта Российской Федерации в уставном капитале организации"].Value;
                        firm["FIRM_SHAREMUN", DBRowFieldMode.Set] = Table[@"Доля участия муниципального образования в уставном капитале организации"].Value;

                        // House count and managed area go into FIRMEXTEN rather than FIRM, next to
                        // the finance columns filled further down.
                        firmexten["FIRMEXTEN_HOMECOUNT", DBRowFieldMode.Set] = Table[@"Количество домов, находящихся в управлении , ед."].Value;
                        firmexten["FIRMEXTEN_S", DBRowFieldMode.Set] = Table[@"Площадь домов, находящихся в управлении, кв. м"].Value;

                        // The total staff count is the parent row's own value, and the three sub
                        // rows split it into administrative staff, engineers and workers.
                        Row = Table[@"Штатная численность (определяется по количеству заключенных трудовых договоров), в т .ч. административный персонал, инженеры, рабочие, чел."];
                        firm["FIRM_STAFFTOTAL", DBRowFieldMode.Set] = Row.Value;
                        firm["FIRM_STAFFADMIN", DBRowFieldMode.Set] = Row.SubRow("Штатная численность административного персонала, чел.").Value;
                        firm["FIRM_STAFFENGINEER", DBRowFieldMode.Set] = Row.SubRow("Штатная численность инженеров, чел.").Value;
                        firm["FIRM_STAFFWORKER", DBRowFieldMode.Set] = Row.SubRow("Штатная численность рабочих, чел.").Value;

                        firm["FIRM_SHAREORG", DBRowFieldMode.Set] = Table[@"Сведения о членстве управляющей организации, товарищества или кооператива в саморегулируемой организации."].Value;
                    }

                    // The INN is read after the general table may have written it, so the path
                    // helper reflects the imported INN, or the value already stored when the table
                    // was missing.
                    var inn = Convert.ToString(firm["FIRM_INN", DBRowFieldMode.Set]);
                    // All questionnaire file folders (licenses, annual finance report, penalties)
                    // are derived from this helper, and the house part reuses the same instance.
                    pathHelper = new ReformaFilePathHelper882(inn);

                    // Only the first row of the license table is read; its nested table lists the
                    // licenses, and every nested row becomes its own FIRMLICENSE row.
                    Table = import.OrganizationInfo["Сведения о лицензии"];
                    if (Table != null)
                    {
                        if (Table.Rows.Count > 0)
                        {
                            InsideTable = Table.Rows[0].InsideTable;
                            for (int i = 0; i < InsideTable.Rows.Count; i++)
                            {
                                var inside_row = InsideTable.Rows[i];
                                // A new row per license, never a lookup, linked to the firm by
                                // FIRM_ID; with three licenses the rows get ROWNUM 1, 2 and 3 from
                                // i + 1.
                                DBRow row = set.NewRow("FIRMLICENSE", "FIRM_ID", firm["FIRM_ID", DBRowFieldMode.Set]);

                                row["FIRMLICENSE_NUMBER", DBRowFieldMode.Set] = InsideTable.GetValueFromRow(inside_row, "Номер лицензии");
                                row["FIRMLICENSE_DATE", DBRowFieldMode.Set] = InsideTable.GetValueFromRow(inside_row, "Дата получения лицензии");
                                row["FIRMLICENSE_ORGAN", DBRowFieldMode.Set] = InsideTable.GetValueFromRow(inside_row, "Орган, выдавший лицензию");
                                row["FIRMLICENSE_ROWNUM", DBRowFieldMode.Set] = i + 1;

                                // The column with an empty label holds the per-license detail
                                // table; the license document entry is taken from it.
                                var tbl = (ReformaStructure.Table) InsideTable.GetValueFromRow(inside_row, "");
                                var doc = tbl["Документ лицензии"];
                                // The file name comes from the third cell of the document's first
                                // nested row; a document entry with no rows leaves
                                // FIRMLICENSE_FILE unset, while the folder step below still runs.
                                if (doc.InsideTable.Rows.Count > 0)
                                    row["FIRMLICENSE_FILE", DBRowFieldMode.Set] = getFileName(doc.InsideTable.Rows[0][2]);

                                // Each license gets a numbered subfolder: the second license, i =
                                // 1, is saved under AnketaLicense combined with "2".
                                var lic_folder = Path.Combine(pathHelper.AnketaLicense, (i + 1).ToString());
                                SaveFilesInFolder(doc, lic_folder, setting);
                            }
                        }
                    }

                    // Finance data fills FIRMEXTEN columns: reporting period bounds, income and
                    // expenses, then the FP_6 group, where the total debt comes from the parent
                    // row and each resource's debt from its sub row.
                    Table = import.OrganizationInfo["Основные финансовые показатели"];
                    if (Table != null)
                    {
                        firmexten["FIRMEXTEN_FP_BEGINDATE", DBRowFieldMode.Set] = Table["Дата начала отчетного периода"].Value;
                        firmexten["FIRMEXTEN_FP_ENDDATE", DBRowFieldMode.Set] = Table["Дата конца отчетного периода"].Value;
                        firmexten["FIRMEXTEN_FP_1", DBRowFieldMode.Set] = Table["Сведения о доходах, полученных за оказание услуг по управлению многоквартирными домами (по данным раздельного учета доходов и расходов), руб."].Value;
                        firmexten["FIRMEXTEN_FP_4", DBRowFieldMode.Set] = Table["Сведения о расходах, понесенных в связи с оказанием услуг по управлению многоквартирными домами (по данным раздельного учета доходов и расходов), руб."].Value;

                        // The FP_6_n suffixes follow the column names rather than the order of the
                        // sub rows; for example the heating-energy total goes to FP_6_9 and its
                        // heating-needs part to FP_6_1.
                        Row = Table[@"Общая задолженность управляющей организации (индивидуального предпринимателя) перед ресурсоснабжающими организациями за коммунальные ресурсы, руб."];
                        firmexten["FIRMEXTEN_FP_6", DBRowFieldMode.Set] = Row.Value;
                        firmexten["FIRMEXTEN_FP_6_9", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по тепловой энергии, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_1", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по тепловой энергии для нужд отопления, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_7", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по тепловой энергии для нужд горячего водоснабжения, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_4", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по горячей воде, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_5", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по холодной воде, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_6", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по водоотведению, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_3", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по поставке газа, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_2", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по электрической энергии, руб.").Value;
                        firmexten["FIRMEXTEN_FP_6_8", DBRowFieldMode.Set] = Row.SubRow("Общая задолженность по прочим ресурсам (услугам), руб.").Value;

                        // Any exception raised while fetching the annual accounting row or saving
                        // its files is swallowed, so a missing report leaves the offense section
                        // and the house part to run.
                        try
                        {
                            Row = Table["Годовая бухгалтерская отчетность"];
                            SaveFilesInFolder(Row, pathHelper.AnketaFinancePath, setting);
                        }
                        catch
                        {
                        }
                    }

                    // Offenses are read from the nested table of the first row; each nested row
                    // yields one FIRMOFFENSE row numbered from 1 in FIRMOFFENSE_ROWNUM.
                    Table = import.OrganizationInfo["Нарушения"];
                    if (Table != null && Table.Rows.Count > 0)
                    {
                        InsideTable = Table.Rows[0].InsideTable;
                        for (int i = 0; i < InsideTable.Rows.Count; i++)
                        {
                            var inside_row = InsideTable.Rows[i];
                            // The empty-label column holds the detail table with the penalized
                            // person, the fine, the elimination measures and the document entry.
                            var rowTable = (ReformaStructure.Table) InsideTable.GetValueFromRow(inside_row, "");

                            DBRow row = set.NewRow("FIRMOFFENSE", "FIRM_ID", firm["FIRM_ID", DBRowFieldMode.Set]);
                            row["FIRMOFFENSE_PERSONDATE", DBRowFieldMode.Set] =
                                InsideTable.GetValueFromRow(inside_row,
                                    "Дата привлечения к административной ответственности");

                            // SubRows of the person entry give the person type, the official's
                            // name and position; SubTable is reassigned to the document entry
                            // further down.
                            var SubTable = rowTable["Лицо, привлеченное к административной ответственности:"].SubRows;

                            // The person type text is first passed through rel under "PERSONTYPE"
                            // and then resolved to a PERSONTYPE_ID by matching PERSONTYPE_NAME.
                            row["PERSONTYPE_ID", DBRowFieldMode.Set] = set.GetValue("PERSONTYPE", "PERSONTYPE_ID",
                                "PERSONTYPE_NAME",
                                GkhImport.ImportCore.g.rel["PERSONTYPE", SubTable["Тип лица, привлеченного к административной ответственности"].Value]);
                            row["FIRMOFFENSE_PERSONFIO", DBRowFieldMode.Set] = SubTable["ФИО должностного лица"].Value;
                            row["FIRMOFFENSE_PERSONPOST", DBRowFieldMode.Set] = SubTable["Должность лица, привлеченного к административной ответственности"].Value;
                            row["FIRMOFFENSE_OBJECT", DBRowFieldMode.Set] =
                                InsideTable.GetValueFromRow(inside_row,
                                    "Предмет административного нарушения");

                            row["FIRMOFFENSE_CONTROLORGAN", DBRowFieldMode.Set] =
                                InsideTable.GetValueFromRow(inside_row,
                                    "Наименование контролирующего органа");

                            row["FIRMOFFENSE_COUNT", DBRowFieldMode.Set] =
                                InsideTable.GetValueFromRow(inside_row,
                                    "Количество выявленных нарушений, ед.");

                            row["FIRMOFFENSE_FINESUM", DBRowFieldMode.Set] = rowTable["Размер штрафа, руб."].Value;
                            row["FIRMOFFENSE_ROWNUM", DBRowFieldMode.Set] = i + 1;

                            SubTable = rowTable["Документ о применении мер административного воздействия:"].SubRows;
                            // Each offense gets a fresh DOCUMENT row; its DOCUMENT_ID is copied
                            // into the offense row before the document's name, date and number are
                            // filled.
                            DBRow doc_row = set.NewRow("DOCUMENT", true);
                            row["DOCUMENT_ID", DBRowFieldMode.Set] = doc_row["DOCUMENT_ID", DBRowFieldMode.Set];
                            doc_row["DOCUMENT_NAME", DBRowFieldMode.Set] = SubTable["Наименование документа о применении мер административного воздействия"].Value;
                            doc_row["DOCUMENT_DATE", DBRowFieldMode.Set] = SubTable["Дата документа о применении мер административного воздействия"].Value;
                            doc_row["DOCUMENT_NUMBER", DBRowFieldMode.Set] = SubTable["Номер документа о применении мер административного воздействия"].Value;


                            // Inside the document sub rows an entry with the same label as its
                            // parent carries the attached files.
                            var file_tbl = SubTable["Документ о применении мер административного воздействия:"];
                            // Only the first attached file is named in DOCUMENT_FILE; a null list,
                            // an empty list or a null first entry leave the field unset.
                            if (file_tbl.DocFiles != null && file_tbl.DocFiles.Count > 0 && file_tbl.DocFiles[0] != null)
                                doc_row["DOCUMENT_FILE", DBRowFieldMode.Set] = getFileName(file_tbl.DocFiles[0].URL);



                            row["FIRMOFFENSE_ELIMINATION", DBRowFieldMode.Set] =
                                rowTable[
                                        "Мероприятия, проведенные для устранения выявленных нарушений и результаты административного воздействия"]
                                    .Value;

                            // Penalty files go into one subfolder per offense, for the first
                            // offense AnketaPenalty combined with "1", and are saved even when no
                            // file name was stored.
                            var org_folder = Path.Combine(pathHelper.AnketaPenalty, (i + 1).ToString());
                            SaveFilesInFolder(file_tbl, org_folder, setting);

                        }
                    }
                }

                // Runs independently of the questionnaire part, but needs pathHelper for the file
                // folders of every house.
                if (setting.ProcessMKDList)
                {
                    // pathHelper is still null when the questionnaire part did not run, because
                    // ProcessAnketa is off or OrgInn is set.
                    if (pathHelper == null)
                    {
                        string inn;
                        // Without OrgInn, the INN comes from the firm linked to the FIRMEXTEN row
                        // that GetRow returns without a key, that is, a firm already present in
                        // the set.
                        if(string.IsNullOrEmpty(setting.OrgInn))
                        {
                            var firmexten = set.GetRow("FIRMEXTEN", DBSetExtension.DBSelectMode.Select);
                            var firm = set.GetRow("FIRM", DBSetExtension.DBSelectMode.Select, "FIRM_ID", firmexten["FIRM_ID", DBRowFieldMode.Set]);
                            inn = firm.Get<string>("FIRM_INN");
                        }

                       else inn = setting.OrgInn;

                        // A configured OrgInn reaches this line unchanged, and no firm row is
                        // read.
                        pathHelper = new ReformaFilePathHelper882(inn);
                    }

                    // Each house container holds named sections. A section absent from a house
                    // yields null, which every block below checks, most of them logging a warning
                    // and moving on to the next section.
                    foreach (ReformaStructure.TableContainer house in import.Houses)
                    {
                        // Cancellation is checked once per house, before any of that house's rows
                        // are touched, so a cancel request takes effect between houses.
                        CheckCancel();

                        // HOME is keyed by the address text; the reform ID is written on every run
                        // whether the row was found or created.
                        var home = set.GetRowOrNew("HOME", DBSetExtension.DBSelectMode.Select,
                            "HOME_ADDRESS", house.Name);
                        home["HOME_REFORMAID", DBRowFieldMode.Set] = house.ID;

                        // One MKD row per HOME; mkd_id is captured once and used as the foreign
                        // key of every child row written for this house.
                        var mkd = set.GetRowOrNew("MKD", DBSetExtension.DBSelectMode.Select,
                            "HOME_ID", home["HOME_ID", DBRowFieldMode.Set]);
                        var mkd_id = mkd["MKD_ID", DBRowFieldMode.Set];


                        Table = house["Общие сведения"];
                        if (Table != null)
                        {
                            // Plain values are copied as the parsed source gives them; no
                            // conversion happens here.
                            mkd["MKD_YEARBUILD", DBRowFieldMode.Set] = Table["Год постройки"].Value;
                            mkd["MKD_YEARCOMMIS", DBRowFieldMode.Set] = Table["Год ввода дома в эксплуатацию"].Value;

                            // Unlike the other reference fields, the building type is found or
                            // created by name, so an unknown series text adds a new HOMETYPE row
                            // instead of leaving the field empty.
                            var hometype = set.GetRowOrNew("HOMETYPE", DBSelectMode.Select,
                                "HOMETYPE_NAME", Table["Серия, тип постройки здания"].Value);
                            mkd["HOMETYPE_ID", DBRowFieldMode.Set] = hometype["HOMETYPE_ID", DBRowFieldMode.Set];

                            // The house type text goes through rel under "MKDTYPE" before being
                            // resolved to an ID by MKDTYPE_NAME.
                            mkd["MKDTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDTYPE", "MKDTYPE_ID",
                                "MKDTYPE_NAME", ImportCore.g.rel["MKDTYPE", Table["Тип дома"].Value]);
                            mkd["MKD_FONDFORMMETHOD", DBRowFieldMode.Set] = Table["Способ формирования фонда капитального ремонта"].Value;


                            // Maximum and minimum floor counts come from the two sub rows; the
                            // parent floor entry's own value is not stored.
                            Row = Table["Количество этажей:"];
                            mkd["MKD_NUMFLOORMX", DBRowFieldMode.Set] = Row.SubRow("наибольшее, ед.").Value;
                            mkd["MKD_NUMFLOORMN", DBRowFieldMode.Set] = Row.SubRow("наименьшее, ед.").Value;
                            mkd["MKD_NUMENTRAN", DBRowFieldMode.Set] = Table["Количество подъездов, ед."].Value;
                            mkd["MKD_LIFTCOUNT", DBRowFieldMode.Set] = Table["Количество лифтов, ед."].Value;
                            mkd["MKD_CLASSENEF", DBRowFieldMode.Set] = Table["Класс энергетической эффективности"].Value;

                            // The parent value is the total number of premises; the sub rows split
                            // it into residential and non-residential counts.
                            Row = Table["Количество помещений, в том числе:"];
                            mkd["MKD_NUMFLATALL", DBRowFieldMode.Set] = Row.Value;
                            mkd["MKD_NUMFLAT", DBRowFieldMode.Set] = Row.SubRow("жилых, ед.").Value;
                            mkd["MKD_NLIFENO", DBRowFieldMode.Set] = Row.SubRow("нежилых, ед.").Value;

                            // Row must stay on the total-area entry through the common-area step
                            // below, which reads one of its sub rows; the land-plot step reassigns
                            // it only afterwards.
                            Row = Table["Общая площадь дома, в том числе, кв.м:"];
                            mkd["MKD_SHOME", DBRowFieldMode.Set] = Row.Value;
                            mkd["MKD_SLIFETOTAL", DBRowFieldMode.Set] = Row.SubRow("общая площадь жилых помещений, кв.м").Value;
                            mkd["MKD_SUNLIFETOTAL", DBRowFieldMode.Set] = Row.SubRow("общая площадь нежилых помещений, кв.м").Value;

                            // The common-area total is stored in its own MKDCOMMONAREAS row keyed
                            // by mkd_id, not on MKD.
                            var commonarear = set.GetRowOrNew("MKDCOMMONAREAS", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            commonarear["MKDCOMMONAREAS_STOTAL", DBRowFieldMode.Set] =
                                Row.SubRow("общая площадь помещений, входящих в состав общего имущества, кв.м").Value;

                            Row = Table["Общие сведения о земельном участке, на котором расположен многоквартирный дом:"];
                            mkd["MKD_AREAMEZEV", DBRowFieldMode.Set] = Row.SubRow("площадь земельного участка, входящего в состав общего имущества в многоквартирном доме, кв.м").Value;
                            mkd["MKD_AREAPARKING", DBRowFieldMode.Set] = Row.SubRow("площадь парковки в границах земельного участка, кв.м").Value;
                            // The cadastral number is the first cell of the first row of that
                            // entry's nested table.
                            mkd["MKD_AREANUMKAD", DBRowFieldMode.Set] = Table["Кадастровый номер"].InsideTable.Rows[0][0];

                            Row = Table["Элементы благоустройства:"];

                            var mkd_platch = Row.SubRow("детская площадка").Value;
                            // An empty value leaves the flag untouched. Otherwise the text is
                            // compared after ToUpperInvariant, so "имеется" gives true and
                            // "отсутствует" gives false.
                            if (!DBData.IsEmpty(mkd_platch))
                                mkd["MKD_HAVEPLATCH", DBRowFieldMode.Set] = mkd_platch.ToString().ToUpperInvariant()
                                    .Equals("ИМЕЕТСЯ");

                            var mkd_platsp = Row.SubRow("спортивная площадка").Value;
                            if (!DBData.IsEmpty(mkd_platsp))
                                mkd["MKD_HAVEPLATSP", DBRowFieldMode.Set] = mkd_platsp.ToString().ToUpperInvariant()
                                    .Equals("ИМЕЕТСЯ");

                            // The free-text "other" improvement is copied as is, with no reference
                            // lookup.
                            mkd["MKD_PLATOTHER", DBRowFieldMode.Set] = Row.SubRow("другое").Value;


                            // Extra information is the last field of the general block; the
                            // sections that follow each read their own table.
                            mkd["MKD_ADDITINFO", DBRowFieldMode.Set] = Table["Дополнительная информация"].Value;
                        }

                        Table = house["Конструктивные элементы дома"];
                        if (Table != null)
                        {
                            Row = Table["Фундамент"];
                            // These construction fields are matched on the raw text without rel;
                            // walls use TYPEWALLS_NAMEREFORMA and chutes
                            // MKDCHUTEPZKTYPE_REFORMANAME as the name column.
                            mkd["MKDFOUNDATIONTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDFOUNDATIONTYPE",
                                "MKDFOUNDATIONTYPE_ID", "MKDFOUNDATIONTYPE_NAME", Row.SubRow("Тип фундамента").Value);
                            Row = Table["Стены и перекрытия"];
                            mkd["TYPEOVERLAP_ID", DBRowFieldMode.Set] = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID",
                                "TYPEOVERLAP_NAME", Row.SubRow("Тип перекрытий").Value);
                            mkd["TYPEWALLS_ID", DBRowFieldMode.Set] = set.GetValue("TYPEWALLS", "TYPEWALLS_ID",
                                "TYPEWALLS_NAMEREFORMA", Row.SubRow("Материал несущих стен").Value);
                            Row = Table["Подвал"];
                            mkd["MKD_STEHNPODV", DBRowFieldMode.Set] =
                                Row.SubRow("Площадь подвала по полу, кв.м").Value;
                            Row = Table["Мусоропроводы"];
                            mkd["MKDCHUTEPZKTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDCHUTEPZKTYPE",
                                "MKDCHUTEPZKTYPE_ID", "MKDCHUTEPZKTYPE_REFORMANAME",
                                Row.SubRow("Тип мусоропровода").Value);
                            mkd["MKD_CHUTECOUNT", DBRowFieldMode.Set] =
                                Row.SubRow("Количество мусоропроводов, ед.").Value;

                            // One MKDFACADE row is added per facade line that names a type; a line
                            // with an empty type adds nothing.
                            InsideTable = Table["Фасады"].InsideTable;
                            foreach (var inside_row in InsideTable.Rows)
                            {
                                var val = InsideTable.GetValueFromRow(inside_row, "Тип фасада");
                                if (DBData.IsEmpty(val))
                                    continue;

                                var facade = set.NewRow("MKDFACADE", "MKD_ID", mkd_id);
                                facade["MKDFACADETYPE_ID", DBRowFieldMode.Set] =
                                    set.GetValue("MKDFACADETYPE", "MKDFACADETYPE_ID",
                                        "MKDFACADETYPE_NAME", val);
                            }

                            // A roof line is skipped only when both roof type and roofing type are
                            // empty. With one present, a row is added and the empty one is looked
                            // up as it stands.
                            InsideTable = Table["Крыши"].InsideTable;
                            foreach (var inside_row in InsideTable.Rows)
                            {
                                var f = InsideTable.GetValueFromRow(inside_row, "Тип крыши");
                                var f1 = InsideTable.GetValueFromRow(inside_row, "Тип кровли");
                                if (DBData.IsEmpty(f) && DBData.IsEmpty(f1))
                                    continue;

                                var roof = set.NewRow("MKDROOF", "MKD_ID", mkd_id);
                                roof["MKDROOFTYPE_ID", DBRowFieldMode.Set] =
                                    set.GetValue("MKDROOFTYPE", "MKDROOFTYPE_ID",
                                        "MKDROOFTYPE_NAME", f);
                                roof["MKDROOFINGTYPE_ID", DBRowFieldMode.Set] =
                                    set.GetValue("MKDROOFINGTYPE", "MKDROOFINGTYPE_ID",
                                        "MKDROOFINGTYPE_NAME", f1);
                            }

                            // Other equipment lines are stored as free text in UTILITESOTHER and
                            // skipped only when both kind and description are empty.
                            InsideTable = Table["Иное оборудование / конструктивный элемент"].InsideTable;
                            foreach (var inside_row in InsideTable.Rows)
                            {
                                var f = InsideTable.GetValueFromRow(inside_row, "Вид оборудования / конструктивного элемента");
                                var f1 = InsideTable.GetValueFromRow(inside_row, "Описание дополнительного оборудования / конструктивного элемента");
                                if (DBData.IsEmpty(f) && DBData.IsEmpty(f1))
                                    continue;


                                var other = set.NewRow("UTILITESOTHER", "MKD_ID", mkd_id);
                                other["UTILITESOTHER_NAME", DBRowFieldMode.Set] = f;
                                other["UTILITESOTHER_DESTINATION", DBRowFieldMode.Set] = f1;
                            }
                        }

                        Table = house["Инженерные системы"];
                        if (Table != null)
                        {
                            // Each engineering system gets its own child row keyed by mkd_id. Its
                            // type ID comes from the sub row text passed through rel under the
                            // type table's name.
                            Row = Table["Система электроснабжения"];

                            var els = set.GetRowOrNew("MKDELECTRICITY", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            els["MKDELECTRICITYTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDELECTRICITYTYPE",
                                "MKDELECTRICITYTYPE_ID", "MKDELECTRICITYTYPE_NAME",
                                ImportCore.g.rel["MKDELECTRICITYTYPE", Row.SubRow("Тип системы электроснабжения").Value]);

                            // The number of electricity inputs goes into the MKDSERVICEINPUTS row
                            // keyed by mkd_id, PROPERTY_ID 24 and the default flag true; the meter
                            // section below writes into the same table.
                            var mkd_elinput = set.GetRowOrNew("MKDSERVICEINPUTS", DBSelectMode.Select, "MKD_ID",
                                mkd_id, "PROPERTY_ID", 24, "MKDSERVICEINPUTS_ISDEFAULT", true);
                            mkd_elinput["MKDSERVICEINPUTS_COUNT", DBRowFieldMode.Set] = Row.SubRow("Количество вводов в дом, ед.").Value;

                            // Heating, hot water, cold water, drainage, gas, ventilation and
                            // drains all follow the pattern of the electricity step: one keyed row
                            // per system.
                            Row = Table["Система теплоснабжения"];
                            var hts = set.GetRowOrNew("MKDHEATING", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            hts["MKDHEATINGTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDHEATINGTYPE",
                                "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAME",
                                ImportCore.g.rel["MKDHEATINGTYPE", Row.SubRow("Тип системы теплоснабжения").Value]);

                            Row = Table["Система горячего водоснабжения"];
                            var hot = set.GetRowOrNew("MKDHOTWS", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            hot["MKDHOTWSTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDHOTWSTYPE",
                                "MKDHOTWSTYPE_ID", "MKDHOTWSTYPE_NAME",
                                ImportCore.g.rel["MKDHOTWSTYPE", Row.SubRow("Тип системы горячего водоснабжения").Value]);

                            Row = Table["Система холодного водоснабжения"];
                            var hotCold = set.GetRowOrNew("MKDCOLDWS", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            hotCold["MKDCOLDWSTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDCOLDWSTYPE",
                                "MKDCOLDWSTYPE_ID", "MKDCOLDWSTYPE_NAME",
                                ImportCore.g.rel["MKDCOLDWSTYPE", Row.SubRow("Тип системы холодного водоснабжения").Value]);

                            Row = Table["Система водоотведения"];
                            var ssw = set.GetRowOrNew("MKDSEVERAGE", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            ssw["MKDSEVERAGETYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDSEVERAGETYPE",
                                "MKDSEVERAGETYPE_ID", "MKDSEVERAGETYPE_NAME",
                                ImportCore.g.rel["MKDSEVERAGETYPE", Row.SubRow("Тип системы водоотведения").Value]);
                            // The cesspit volume is the only extra value stored for the drainage
                            // system.
                            ssw["MKDSEVERAGE_SINKHOLEVOLUME", DBRowFieldMode.Set] =
                                Row.SubRow("Объем выгребных ям, куб. м.").Value;

                            Row = Table["Система газоснабжения"];
                            var gasos = set.GetRowOrNew("MKDGAS", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            gasos["MKDGASTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDGASTYPE",
                                "MKDGASTYPE_ID", "MKDGASTYPE_NAME",
                                ImportCore.g.rel["MKDGASTYPE", Row.SubRow("Тип системы газоснабжения").Value]);

                            Row = Table["Система вентиляции"];
                            var vzts = set.GetRowOrNew("MKDVENTILATION", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            vzts["MKDVENTILATIONTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDVENTILATIONTYPE",
                                "MKDVENTILATIONTYPE_ID", "MKDVENTILATIONTYPE_NAME",
                                ImportCore.g.rel["MKDVENTILATIONTYPE", Row.SubRow("Тип системы вентиляции").Value]);

                            // The fire system type is stored directly on MKD rather than in a
                            // child row.
                            Row = Table["Система пожаротушения"];
                            mkd["MKDFIRESYSTEMTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDFIRESYSTEMTYPE",
                                "MKDFIRESYSTEMTYPE_ID", "MKDFIRESYSTEMTYPE_NAME",
                                ImportCore.g.rel["MKDFIRESYSTEMTYPE", Row.SubRow("Тип системы пожаротушения").Value]);

                            Row = Table["Система водостоков"];
                            var ws = set.GetRowOrNew("MKDDRAIN", DBSelectMode.Select,
                                "MKD_ID", mkd_id);
                            ws["MKDDRAINTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDDRAINTYPE",
                                "MKDDRAINTYPE_ID", "MKDDRAINTYPE_NAME",
                                ImportCore.g.rel["MKDDRAINTYPE", Row.SubRow("Тип системы водостоков").Value]);
                        }


                        // A present lifts section with rows marks lifts as existing ("Да"), and a
                        // present but empty section marks them as absent ("Нет"). Without the
                        // section the field is not set at all.
                        Table = house["Лифты"];
                        if (Table != null)
                        {
                            object exists_type = null;
                            if (Table.Rows.Count > 0)
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Да"]);
                            }
                            else
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Нет"]);
                            }

                            // The same existence rule is applied later to common property, capital
                            // repair and general meetings.
                            mkd["EXISTENCETYPE_ID_LIFT", DBRowFieldMode.Set] = exists_type;

                            if (Table.Rows.Count > 0)
                            {
                                // Only the nested table of the first row is read; each line with
                                // at least one of entrance, type or year becomes a new MKDLIFT
                                // row.
                                InsideTable = Table.Rows[0].InsideTable;
                                foreach (var inside_row in InsideTable.Rows)
                                {
                                    var val = InsideTable.GetValueFromRow(inside_row, "Номер подъезда");
                                    var type = InsideTable.GetValueFromRow(inside_row, "Тип лифта");
                                    var year = InsideTable.GetValueFromRow(inside_row, "Год ввода в эксплуатацию");

                                    if (DBData.IsEmpty(val) && DBData.IsEmpty(type) && DBData.IsEmpty(year))
                                        continue;

                                    // The row is created without key values and linked to the
                                    // house by setting MKD_ID afterwards.
                                    DBRow row = set.NewRow("MKDLIFT", true);
                                    row["MKD_ID", DBRowFieldMode.Set] = mkd_id;
                                    row["MKDLIFT_ENTRANCENUM", DBRowFieldMode.Set] = val;
                                    row["MKDLIFTTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDLIFTTYPE",
                                        "MKDLIFTTYPE_ID", "MKDLIFTTYPE_NAME",
                                        type);
                                    row["MKDLIFT_YEARIN", DBRowFieldMode.Set] = year;
                                }
                            }
                        }

                        Table = house["Приборы учета"];
                        if (Table != null)
                        {
                            // Two passes are needed because a service's first line must be known
                            // before rows are written. The first pass records, for each of the six
                            // accepted services, the index of its first line; repeats and lines of
                            // other services are not recorded.
                            InsideTable = Table["Вид коммунальной услуги"].InsideTable;
                            HashSet<int> non_reset = new HashSet<int>();
                            var validServices = new HashSet<string>
                            {
                                "Холодное водоснабжение",
                                "Горячее водоснабжение",
                                "Водоотведение",
                                "Электроснабжение",
                                "Отопление",
                                "Газоснабжение"
                            };

                            var existsService = new HashSet<string>();
                            for (int i = 0; i < InsideTable.Rows.Count; i++)
                            {

                                var inside_row = InsideTable.Rows[i];
                                var iRow = (ReformaStructure.Table)InsideTable.GetValueFromRow(inside_row, "");
                                var service_val = InsideTable.GetValueFromRow(inside_row, "Вид коммунальной услуги");

                                if (!validServices.Contains(service_val.ToString().Trim()))
                                    continue;
                                if (existsService.Contains(service_val.ToString().Trim()))
                                    continue;

                                non_reset.Add(i);
                                existsService.Add(service_val.ToString().Trim());
                            }


                            for (int i = 0; i < InsideTable.Rows.Count; i++)
                            {
                                var inside_row = InsideTable.Rows[i];
                                var iRow = (ReformaStructure.Table)InsideTable.GetValueFromRow(inside_row, "");

                                // The second pass covers every line, including those the first
                                // pass left out; the service text goes through rel under
                                // "PROPERTY" to a PROPERTY_ID.
                                var service_val = InsideTable.GetValueFromRow(inside_row, "Вид коммунальной услуги");
                                var property_id = set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME",
                                    ImportCore.g.rel["PROPERTY", service_val]);

                                DBRow mkdserve;
                                var reset_others = non_reset.Contains(i);
                                if (reset_others)
                                    mkdserve = set.GetRowOrNew("MKDSERVICEINPUTS", DBSelectMode.Select,
                                        "MKD_ID", mkd_id, "PROPERTY_ID", property_id,
                                        "MKDSERVICEINPUTS_ISDEFAULT", reset_others);
                                else
                                    mkdserve = set.NewRow("MKDSERVICEINPUTS",
                                        "MKD_ID", mkd_id, "PROPERTY_ID", property_id,
                                        "MKDSERVICEINPUTS_ISDEFAULT", reset_others);

                                // The installation type is set only for a non-empty value, after
                                // translation through rel under "MKDACCOUNTINSTALLTYPE".
                                var check_val = InsideTable.GetValueFromRow(inside_row, "Наличие прибора учета");
                                if (!DBData.IsEmpty(check_val))
                                    mkdserve["MKDACCOUNTINSTALLTYPE_ID", DBRowFieldMode.Set] = set.GetValue(
                                        "MKDACCOUNTINSTALLTYPE", "MKDACCOUNTINSTALLTYPE_ID",
                                        "MKDACCOUNTINSTALLTYPE_NAME",
                                        ImportCore.g.rel["MKDACCOUNTINSTALLTYPE", check_val]);

                                // When the installation text contains "отсутствует", meter type,
                                // unit and both dates are not written; only the installation type
                                // above is.
                                if (!DBData.IsContains(check_val, "отсутствует"))
                                {
                                    //счетчик
                                    var counter = iRow["Тип прибора учета"].Value;
                                    if (!DBData.IsEmpty(counter))
                                        mkdserve["MKDACCOUNTTYPE_ID", DBRowFieldMode.Set] = set.GetValue("MKDACCOUNTTYPE",
                                            "MKDACCOUNTTYPE_ID", "MKDACCOUNTTYPE_NAME",
                                            ImportCore.g.rel["MKDACCOUNTTYPE", counter]);

                                    // Unit and meter type are set only when non-empty. The
                                    // commissioning date comes from the line itself, the check
                                    // date from the detail table in the empty-label column.
                                    var uom = InsideTable.GetValueFromRow(inside_row, "Единица измерения");
                                    if (!DBData.IsEmpty(uom))
                                        mkdserve["UNIT_ID", DBRowFieldMode.Set] = set.GetValue("UNIT", "UNIT_ID",
                                            "UNIT_NAME",
                                            ImportCore.g.rel["UNIT", uom]);

                                    mkdserve["MKDSERVICEINPUTS_DATEON", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row,
                                            "Дата ввода в эксплуатацию");
                                    mkdserve["MKDSERVICEINPUTS_DATECHECK", DBRowFieldMode.Set] =
                                        iRow["Дата поверки / замены прибора учета"].Value;
                                }
                            }
                        }

                        Table = house["Признание аварийным"];
                        if (Table != null && Table.Rows.Count > 0)
                        {
                            // Only the first record of the emergency status section is used. A
                            // section with at least one record sets the flag.
                            InsideTable = Table.Rows[0].InsideTable;

                            var inside_row = InsideTable.Rows[0];
                            mkd["MKD_FACTDOCAH", DBRowFieldMode.Set] = true;

                            // Number and date are joined into one text with " от " between them,
                            // so document number 15 gives "15 от " followed by the date text.
                            mkd["MKD_NUMDOCAH", DBRowFieldMode.Set] = $"{InsideTable.GetValueFromRow(inside_row, "Номер документа")} от {InsideTable.GetValueFromRow(inside_row, "Дата документа признания дома аварийным")}";
                            mkd["MKD_REASONDOCAH", DBRowFieldMode.Set] = InsideTable.GetValueFromRow(inside_row, "Причина признания дома аварийным");
                        }
                        else
                            mkd["MKD_FACTDOCAH", DBRowFieldMode.Set] = false;

                        // Management data for the house; a missing section only logs a warning.
                        Table = house["Управляющая организация"];

                        if (Table != null)
                        {
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;

                                // Blocks of other organizations are skipped, so only the imported
                                // organization's data is stored; the same filter guards every
                                // later per-house section.
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                // The detail table is the first cell of the nested table's first
                                // row.
                                var tbl = (ReformaStructure.Table) InsideTable.Rows[0][0];
                                // The firm is found or created by the block's organization name,
                                // which equals import.OrganizationName after the check above.
                                // MKDMANAGEFIRM is keyed on house and firm.
                                var firm = set.GetRowOrNew("FIRM", DBSelectMode.Select,
                                    "FIRM_NAME", InsideTable.OrganizationName);

                                DBRow mkdmanagefirm = set.GetRowOrNew("MKDMANAGEFIRM", DBSelectMode.Select,
                                    "MKD_ID", mkd_id, "FIRM_ID", firm["FIRM_ID", DBRowFieldMode.Set]);

                                mkdmanagefirm["MKDMANAGEFIRM_DATEMANAGESTART", DBRowFieldMode.Set] =
                                    tbl["Дата начала управления"].Value;
                                mkdmanagefirm["MKDMANAGEFIRM_MANAGEBASETYPE", DBRowFieldMode.Set] =
                                    tbl["Основание управления"].Value;

                                Row = tbl["Документ, подтверждающий выбранный способ управления:"];
                                mkdmanagefirm["MKDMANAGEFIRM_NAMEDOC", DBRowFieldMode.Set] =
                                    Row.SubRow("Наименование документа").Value;
                                // The date-and-number text is split by getContractInfo; element 0
                                // is stored as the document number and element 1 as its date.
                                var contractInfo = getContractInfo(Row.SubRow("Дата и номер документа").Value);
                                mkdmanagefirm["MKDMANAGEFIRM_NUMDOC", DBRowFieldMode.Set] = contractInfo[0];
                                mkdmanagefirm["MKDMANAGEFIRM_DATEDOC", DBRowFieldMode.Set] = contractInfo[1];

                                Row = tbl["Договор управления:"];
                                mkdmanagefirm["MKDMANAGEFIRM_DATEZAKLDOC", DBRowFieldMode.Set] = Row.SubRow("Дата заключения договора управления").Value;

                                InsideTable = tbl["Копия договора управления"].InsideTable;
                                // The copy's file name is taken only when the first row has
                                // exactly three cells and the third is not null.
                                if (InsideTable.Rows.Count > 0 && InsideTable.Rows[0].Length == 3 &&
                                    InsideTable.Rows[0][2] != null)
                                    mkdmanagefirm["MKDMANAGEFIRM_DOCCOPY", DBRowFieldMode.Set] =
                                        getFileName(InsideTable.Rows[0][2]);
                                // Files are saved to the house's management document folder from
                                // pathHelper whether or not a file name was stored above.
                                SaveFilesInFolder(InsideTable, pathHelper.GetMKDManageDocCopyPath(house.Name), setting);
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Управляющая организация\"",
                                FenveVik.Logging.LogLevel.warning);

                        Table = house["Выполняемые работы (услуги)"];
                        if (Table != null)
                        {
                            // Planned works and services of the matching organization; each line
                            // may add one MKDCOMPLETEWORK row.
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                foreach (var inside_row in InsideTable.Rows)
                                {
                                    // The work type is resolved by name directly, without rel.
                                    object val = InsideTable.GetValueFromRow(inside_row, "Наименование работы (услуги)");
                                    object completeWorkTypeId = set.GetValue("MKDCOMPLETEWORKTYPE",
                                        "MKDCOMPLETEWORKTYPE_ID",
                                        "MKDCOMPLETEWORKTYPE_NAME", val);

                                    // An unknown work name falls back to type 14. Only rows of
                                    // that type keep the original text in
                                    // MKDCOMPLETEWORK_WORKNAME, so the name is not lost.
                                    if (DBData.IsEmpty(completeWorkTypeId))
                                        completeWorkTypeId = 14;

                                    //215152 Под адресом записались работы/услуги, которые выполнял предыдущий УО / ТСЖ, 
                                    //что в корне не верно. Загрузка работ\услуг должна осуществляться только для УК, которая была загружена\создана в системе в рамках основного задания


                                    DBRow mkdcompletework = set.NewRow("MKDCOMPLETEWORK", "MKD_ID", mkd_id,
                                        "MKDCOMPLETEWORKTYPE_ID", completeWorkTypeId);
                                    if (DBData.IsEquals(completeWorkTypeId, 14))
                                        mkdcompletework["MKDCOMPLETEWORK_WORKNAME",
                                                DBRowFieldMode.Set] =
                                            val;


                                    // The planned cost lives in the nested table of the detail
                                    // table's first row, one line per year.
                                    var rowTable =
                                        (ReformaStructure.Table) InsideTable.GetValueFromRow(inside_row, "");
                                    var WorkCostInsideTable = rowTable.Rows[0].InsideTable;
                                    // The first line whose year equals setting.YearCompleteWork is
                                    // taken; with lines for years A and B and YearCompleteWork B,
                                    // the second line's cost is stored.
                                    var selectedRow = WorkCostInsideTable.Rows.FirstOrDefault(wcr => DBData.IsEquals(WorkCostInsideTable.GetValueFromRow(wcr, "Год предоставления работы / услуги"), setting.YearCompleteWork));

                                    // When no line matches the configured year, the row created
                                    // above is removed again, so only works with a planned cost
                                    // for that year remain.
                                    if (selectedRow != null)
                                        mkdcompletework["MKDCOMPLETEWORK_PLANWORKCOST", DBRowFieldMode.Set] =
                                            WorkCostInsideTable.GetValueFromRow(selectedRow,
                                                "Годовая плановая стоимость работ (услуг) (руб)");
                                    else
                                        set.RemoveRows(mkdcompletework);
                                }
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Выполняемые работы (услуги)\"",
                                FenveVik.Logging.LogLevel.warning);

                        Table = house["Упр. - Коммунальные услуги"];
                        if (Table != null)
                        {
                            // Utility services: each line of a matching block describes one
                            // service with its tariff, supplier, norms and legal acts.
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                foreach (var inside_row in InsideTable.Rows)
                                {
                                    // The sixth cell of the line holds the detail table with
                                    // supplier, tariff act, norms and history.
                                    var rowTable = (ReformaStructure.Table) inside_row[5];
                                    var service_id = set.GetValue("SERVICE", "SERVICE_ID",
                                        "SERVICE_NAME",
                                        ImportCore.g.rel["SERVICE", InsideTable.GetValueFromRow(inside_row, "Вид коммунальной услуги")]);

                                    // MKDPUBSERVICE is keyed by house and service, so several
                                    // lines for one service update the same row, while each line
                                    // still adds its own tariff row below.
                                    DBRow pub = set.GetRowOrNew("MKDPUBSERVICE", DBSelectMode.Select,
                                        "MKD_ID", mkd_id, "SERVICE_ID", service_id);

                                    // A missing or empty supply fact becomes "Не предоставляется"
                                    // before being resolved to a SUBMITTINGTYPE id.
                                    var sub_tadt = InsideTable.GetValueFromRow(inside_row, "Факт предоставления услуги");
                                    if (sub_tadt == null || DBData.IsEquals(sub_tadt, ""))
                                    {
                                        sub_tadt = "Не предоставляется";
                                    }

                                    pub["MKDPUBSERVICE_SUBMITTING", DBRowFieldMode.Set] =
                                        set.GetValue(
                                            "SUBMITTINGTYPE", "SUBMITTINGTYPE_ID", "SUBMITTINGTYPE_NAME",
                                            sub_tadt);

                                    // The current tariff row takes cost and unit from the line
                                    // itself and its start date from the detail table further
                                    // down.
                                    DBRow tar = set.NewRow("MKDSERVICETARIF",
                                        "MKDPUBSERVICE_ID", pub["MKDPUBSERVICE_ID", DBRowFieldMode.Set]);

                                    tar["MKDSERVICETARIF_TARIFCOST", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row, "Тариф (цена) (руб.)");

                                    tar["UNIT_ID", DBRowFieldMode.Set] = set.GetValue("UNIT", "UNIT_ID",
                                        "UNIT_NAME",
                                        ImportCore.g.rel["UNIT", InsideTable.GetValueFromRow(inside_row, "Единица измерения")]);

                                    var UO_VS = InsideTable.GetValueFromRow(inside_row,
                                        "Лицо, осуществляющее поставку коммунального ресурса");

                                    // When the supplier is the imported organization itself, only
                                    // OVERUO true is stored. Otherwise the supplier's name, INN,
                                    // extra information, basis and contract number and date are
                                    // stored as well.
                                    if (DBData.IsEquals(import.OrganizationName, UO_VS))
                                    {
                                        pub["MKDPUBSERVICE_OVERUO", DBRowFieldMode.Set] = true;
                                    }
                                    else
                                    {
                                        pub["MKDPUBSERVICE_OVERUO", DBRowFieldMode.Set] = false;
                                        pub["MKDPUBSERVICE_UONAME", DBRowFieldMode.Set] = UO_VS;
                                        pub["MKDPUBSERVICE_UOINN", DBRowFieldMode.Set] =
                                            rowTable["ИНН лица, осуществляющего поставку коммунального ресурса"].Value;
                                        pub["MKDPUBSERVICE_UOADDITINFO", DBRowFieldMode.Set] =
                                            rowTable[
                                                    "Дополнительная информация о лице, осуществляющего поставку коммунального ресурса"]
                                                .Value;

                                        pub["MANAGEBASETYPE_ID", DBRowFieldMode.Set] = set.GetValue("MANAGEBASETYPE",
                                            "MANAGEBASETYPE_ID", "MANAGEBASETYPE_NAME",
                                            rowTable["Основание предоставления услуги"].Value);

                                        // Contract details go through getContractInfo; elements 0
                                        // and 1 become number and date.
                                        var contractInfo2 = getContractInfo(
                                            rowTable["Реквизиты договора на поставку коммунального ресурса"]
                                                .Value);
                                        pub["MKDPUBSERVICE_DOCUMENTNUMBER", DBRowFieldMode.Set] = contractInfo2[0];
                                        pub["MKDPUBSERVICE_DOCUMENTDATE", DBRowFieldMode.Set] = contractInfo2[1];
                                    }

                                    // The tariff act uses three elements of the result: number,
                                    // date and issuing body.
                                    var contractInfo1 = getContractInfo(
                                        rowTable["Нормативно-правовой акт, устанавливающий тариф"].Value);

                                    pub["MKDPUBSERVICE_NPANUMBER", DBRowFieldMode.Set] = contractInfo1[0];
                                    pub["MKDPUBSERVICE_NPADATE", DBRowFieldMode.Set] = contractInfo1[1];
                                    pub["MKDPUBSERVICE_NPAORGANNAME", DBRowFieldMode.Set] = contractInfo1[2];

                                    // Must stay before the history loop, which reassigns tar to
                                    // new rows; placed after it, the start date would land on the
                                    // last history tariff instead.
                                    tar["MKDSERVICETARIF_BEGINDATE", DBRowFieldMode.Set] =
                                        rowTable["Дата начала действия тарифа"].Value;

                                    pub["MKDPUBSERVICE_DIFFERENCETARIFS", DBRowFieldMode.Set] =
                                        rowTable[
                                                "Описание дифференциации тарифов в случаях, предусмотренных законодательством Российской Федерации о государственном регулировании цен (тарифов)"]
                                            .Value;

                                    #region "История стоимости услуги"

                                    var SubTable = rowTable["История стоимости услуги"].InsideTable;

                                    // History begins at index 1, so the first history line never
                                    // becomes a tariff row; three history lines give two extra
                                    // tariff rows next to the current one.
                                    for (int j = 1; j < SubTable.Rows.Count; j++)
                                    {
                                        var subrow = SubTable.Rows[j];
                                        tar =
                                            set.NewRow("MKDSERVICETARIF", "MKDPUBSERVICE_ID",
                                                pub["MKDPUBSERVICE_ID", DBRowFieldMode.Set]);

                                        tar["MKDSERVICETARIF_BEGINDATE", DBRowFieldMode.Set] =
                                            SubTable.GetValueFromRow(subrow,
                                                "Дата начала действия установленного размера стоимости услуги (работы)");

                                        // The unit of each history tariff is taken from the parent
                                        // service line, not from the history line.
                                        tar["UNIT_ID", DBRowFieldMode.Set] = set.GetValue("UNIT", "UNIT_ID",
                                            "UNIT_NAME",
                                            ImportCore.g.rel["UNIT", InsideTable.GetValueFromRow(inside_row, "Единица измерения")]);

                                        tar["MKDSERVICETARIF_TARIFCOST", DBRowFieldMode.Set] =
                                            SubTable.GetValueFromRow(subrow,
                                                "Тариф, установленный для потребителей, (руб.)");
                                    }

                                    #endregion

                                    #region "Норматив потребления коммунальной услуги в жилых помещениях"

                                    // Residential norms come from the sub rows of that entry;
                                    // value, unit (through rel) and extra text go on
                                    // MKDPUBSERVICE.
                                    var NormTable = rowTable["Норматив потребления коммунальной услуги в жилых помещениях:"]
                                        .SubRows;

                                    pub["MKDPUBSERVICE_LIFENORM", DBRowFieldMode.Set] =
                                        NormTable["Норматив потребления коммунальной услуги в жилых помещениях"].Value;

                                    pub["UNIT_ID_LIFENORM", DBRowFieldMode.Set] = set.GetValue("UNIT", "UNIT_ID",
                                        "UNIT_NAME",
                                        ImportCore.g.rel["UNIT", NormTable["Единица измерения норматива потребления услуги"].Value]);
                                    pub["MKDPUBSERVICE_LIFEADDIT", DBRowFieldMode.Set] =
                                        NormTable["Дополнительно"].Value;

                                    #endregion

                                    #region "Норматив потребления коммунальной услуги на общедомовые нужды"

                                    // The same three fields for common-house needs; NormTable is
                                    // reassigned here, so the residential values must already be
                                    // written.
                                    NormTable = rowTable["Норматив потребления коммунальной услуги на общедомовые нужды:"]
                                        .SubRows;

                                    pub["MKDPUBSERVICE_GENERALNORM", DBRowFieldMode.Set] =
                                        NormTable["Норматив потребления коммунальной услуги на общедомовые нужды"].Value;

                                    pub["UNIT_ID_GENERALNORM", DBRowFieldMode.Set] = set.GetValue("UNIT", "UNIT_ID",
                                        "UNIT_NAME",
                                        ImportCore.g.rel["UNIT", NormTable["Единица измерения норматива потребления услуги"].Value]);

                                    pub["MKDPUBSERVICE_GENERALADDIT", DBRowFieldMode.Set] =
                                        NormTable["Дополнительно"].Value;

                                    #endregion

                                    #region "Нормативно-правовой акт, устанавливающий норматив потребления коммунальной услуги"

                                    // Every line of the norm act table becomes its own
                                    // MKDSERVICENPA row linked by MKDPUBSERVICE_ID, carrying date,
                                    // number and issuing body.
                                    SubTable = rowTable["Нормативно-правовой акт, устанавливающий норматив потребления коммунальной услуги"]
                                        .InsideTable;

                                    foreach (var subrow in SubTable.Rows)
                                    {
                                        DBRow npa = set.NewRow("MKDSERVICENPA",
                                            "MKDPUBSERVICE_ID", pub["MKDPUBSERVICE_ID", DBRowFieldMode.Set]);

                                        npa["MKDSERVICENPA_NORMDATE", DBRowFieldMode.Set] =
                                            SubTable.GetValueFromRow(subrow, "Дата нормативно-правового акта");

                                        npa["MKDSERVICENPA_NORMNUMBER", DBRowFieldMode.Set] =
                                            SubTable.GetValueFromRow(subrow,
                                                "Номер нормативно-правового акта");

                                        npa["MKDSERVICENPA_NORMNAME", DBRowFieldMode.Set] =
                                            SubTable.GetValueFromRow(subrow,
                                                "Наименование принявшего акт органа");
                                    }
                                    #endregion
                                }
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Коммунальные услуги\"",
                                FenveVik.Logging.LogLevel.warning);

                        // Common property: existence "Да" or "Нет" by row count, as for lifts,
                        // then one MKDROOM per line of each matching block.
                        Table = house["Общее имущество"];
                        if (Table != null)
                        {
                            object exists_type = null;
                            if (Table.Rows.Count > 0)
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Да"]);
                            }
                            else
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Нет"]);
                            }

                            mkd["EXISTENCETYPE_ID_COMMONPROPERTY", DBRowFieldMode.Set] = exists_type;

                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                // Blocks without a nested table are skipped, as in the sections
                                // above.
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;


                                foreach (var inside_row in InsideTable.Rows)
                                {
                                    var ComprtmentID = set.NewRow("MKDROOM", "MKD_ID", mkd_id);

                                    ComprtmentID["MKDROOM_GENERALPROPNAME", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row, "Наименование общего имущества");

                                    ComprtmentID["MKDROOM_PROPPURPOSE", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row, "Назначение общего имущества");

                                    ComprtmentID["MKDROOM_PROPS", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row, "Площадь общего имущества, кв. м");

                                    // Only the exact text "Да" marks the property as rented; any
                                    // other text gives false.
                                    ComprtmentID["MKDROOM_ARENDA", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row,
                                            "Имущество сдается в аренду (в пользование)").ToString().Equals("Да");

                                    // Owner, contract and protocol details are in the empty-label
                                    // detail table; both date-and-number texts are split by
                                    // getContractInfo into number (element 0) and date (element
                                    // 1).
                                    var childTable = (ReformaStructure.Table) InsideTable.GetValueFromRow(inside_row, "");

                                    ComprtmentID["MKDROOM_OWNERINN", DBRowFieldMode.Set] =
                                        childTable["ИНН владельца (пользователя)"].Value;
                                    ComprtmentID["MKDROOM_OWNERNAME", DBRowFieldMode.Set] =
                                        childTable["Наименование владельца (пользователя)"].Value;

                                    var contractInfo =
                                        getContractInfo(childTable["Дата и номер договора"].Value);

                                    ComprtmentID["MKDROOM_DOCNUMBER", DBRowFieldMode.Set] = contractInfo[0];
                                    ComprtmentID["MKDROOM_DOCDATE", DBRowFieldMode.Set] = contractInfo[1];

                                    ComprtmentID["MKDROOM_DOCBEGINDATE", DBRowFieldMode.Set] =
                                        childTable["Дата начала действия договора"].Value;

                                    ComprtmentID["MKDROOM_MONTHSUM", DBRowFieldMode.Set] =
                                        childTable["Стоимость по договору в месяц, руб."].Value;

                                    var protocolInfo =
                                        getContractInfo(childTable["Дата и номер протокола общего собрания собственников помещений"].Value);

                                    ComprtmentID["MKDROOM_PROTOCOLNUMBER", DBRowFieldMode.Set] = protocolInfo[0];
                                    ComprtmentID["MKDROOM_PROTOCOLDATE", DBRowFieldMode.Set] = protocolInfo[1];
                                }
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Общее имущество\"",
                                FenveVik.Logging.LogLevel.warning);

                        // Capital repair: existence by row count, then owner, INN, contribution
                        // per square metre and extra information from the first cell of each
                        // matching block.
                        Table = house["Сведения о капитальном ремонте"];
                        if (Table != null)
                        {
                            object exists_type = null;
                            if (Table.Rows.Count > 0)
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Да"]);
                            }
                            else
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Нет"]);
                            }

                            mkd["EXISTENCETYPE_ID_GENERALREPAIR", DBRowFieldMode.Set] = exists_type;

                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                var childTabel = (ReformaStructure.Table) InsideTable.Rows[0][0];
                                // One MKDOVERHAUL row per house; if several blocks match, the
                                // later one overwrites the earlier values.
                                DBRow gr = set.GetRowOrNew("MKDOVERHAUL", DBSelectMode.Select,
                                    "MKD_ID", mkd_id);

                                gr["MKDOVERHAUL_OWNERNAME", DBRowFieldMode.Set] =
                                    childTabel["Наименование владельца специального счета"].Value;
                                gr["MKDOVERHAUL_OWNERINN", DBRowFieldMode.Set] =
                                    childTabel["ИНН владельца специального счета"].Value;
                                gr["MKDOVERHAUL_VZNOS", DBRowFieldMode.Set] =
                                    childTabel[
                                            "Размер взноса на капитальный ремонт на 1 кв. м в соответствии с решением общего собрания собственников помещений в многоквартирном доме, руб."]
                                        .Value;
                                gr["MKDOVERHAUL_ADDITINFO", DBRowFieldMode.Set] =
                                    childTabel["Дополнительная информация"].Value;
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Сведения о капитальном ремонте\"",
                                FenveVik.Logging.LogLevel.warning);

                        // General meetings: one MKDMEETING row per protocol line, with its number,
                        // date, file name and saved files.
                        Table = house["Общие собрания"];
                        if (Table != null)
                        {
                            object exists_type = null;
                            if (Table.Rows.Count > 0)
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Да"]);
                            }
                            else
                            {
                                exists_type = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
                                    "EXISTENCETYPE_NAME",
                                    ImportCore.g.rel["EXISTENCETYPE", "Нет"]);
                            }

                            mkd["EXISTENCETYPE_ID_MEETING", DBRowFieldMode.Set] = exists_type;

                            // fileIndex counts protocols across all matching blocks of the house,
                            // not per block: two protocols in the first block and one in the
                            // second are saved under indexes 1, 2 and 3.
                            int fileIndex = 1;
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;


                                foreach (var inside_row in InsideTable.Rows)
                                {
                                    DBRow mkdmeeting = set.NewRow("MKDMEETING", "MKD_ID", mkd_id);
                                    mkdmeeting["MKDMEETING_NUMBER", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row, "Номер протокола общего собрания");
                                    mkdmeeting["MKDMEETING_DATE", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row, "Дата протокола общего собрания");

                                    // Here the empty-label cell is cast to InsideTable; its first
                                    // row's third cell gives the file name under the same
                                    // three-cell rule as the management contract copy.
                                    var childTable =
                                        (ReformaStructure.InsideTable) InsideTable.GetValueFromRow(inside_row, "");
                                    if (childTable.Rows.Count > 0 && childTable.Rows[0].Length == 3 &&
                                        childTable.Rows[0][2] != null)
                                        mkdmeeting["MKDMEETING_FILE", DBRowFieldMode.Set] =
                                            getFileName(childTable.Rows[0][2]);

                                    // Files go to the protocol folder for this house and index;
                                    // the index advances for every protocol line, with or without
                                    // a file.
                                    SaveFilesInFolder(childTable, pathHelper.GetMKDProtocolPath(house.Name, fileIndex),
                                        setting);
                                    fileIndex++;
                                }
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Общие собрания\"",
                                FenveVik.Logging.LogLevel.warning);

                        // Financial report: MKDFINANCE is keyed only by mkd_id, and three later
                        // sections fetch the same row to fill their own columns.
                        Table = house["Общая информация"];
                        if (Table != null)
                        {
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                var rowTable = (ReformaStructure.Table) InsideTable.Rows[0][0];
                                DBRow mkdfinance = set.GetRowOrNew("MKDFINANCE", DBSelectMode.Select,
                                    "MKD_ID", mkd_id);

                                mkdfinance["MKDFINANCE_STARTAVANS", DBRowFieldMode.Set] =
                                    rowTable["Авансовые платежи потребителей (на начало периода), руб."].Value;

                                mkdfinance["MKDFINANCE_STARTOSTATOK", DBRowFieldMode.Set] =
                                    rowTable["Переходящие остатки денежных средств (на начало периода), руб."].Value;

                                mkdfinance["MKDFINANCE_STARTDEBTPOTR", DBRowFieldMode.Set] =
                                    rowTable["Задолженность потребителей (на начало периода), руб."].Value;

                                // Parent rows hold totals; sub rows split accrued amounts into
                                // upkeep, current repair and management, and received funds into
                                // five sources.
                                Row = rowTable["Начислено за услуги (работы) по содержанию и текущему ремонту, в том числе:"];
                                mkdfinance["MKDFINANCE_NACHALL", DBRowFieldMode.Set] =
                                    Row.Value;
                                mkdfinance["MKDFINANCE_NACHHOME", DBRowFieldMode.Set] =
                                    Row.SubRow("за содержание дома, руб.").Value;
                                mkdfinance["MKDFINANCE_NACHTR", DBRowFieldMode.Set] =
                                    Row.SubRow("за текущий ремонт, руб.").Value;
                                mkdfinance["MKDFINANCE_NACHMANAGE", DBRowFieldMode.Set] =
                                    Row.SubRow("за услуги управления, руб.").Value;

                                Row = rowTable["Получено денежных средств, в том числе:"];
                                mkdfinance["MKDFINANCE_POLALL", DBRowFieldMode.Set] =
                                    Row.Value;
                                mkdfinance["MKDFINANCE_POLMONEY", DBRowFieldMode.Set] =
                                    Row.SubRow("денежных средств от собственников/нанимателей помещений, руб.").Value;
                                mkdfinance["MKDFINANCE_POLVZNOS", DBRowFieldMode.Set] =
                                    Row.SubRow("целевых взносов от собственников/нанимателей помещений, руб.").Value;
                                mkdfinance["MKDFINANCE_POLSUBSID", DBRowFieldMode.Set] =
                                    Row.SubRow("субсидий, руб.").Value;
                                mkdfinance["MKDFINANCE_POLPROPERTY", DBRowFieldMode.Set] =
                                    Row.SubRow("денежных средств от использования общего имущества, руб.").Value;
                                mkdfinance["MKDFINANCE_POLOTHER", DBRowFieldMode.Set] =
                                    Row.SubRow("прочие поступления, руб.").Value;

                                // Closing balances follow the received funds; all values come from
                                // the first cell of the block.
                                mkdfinance["MKDFINANCE_ALLWITHOSTAT", DBRowFieldMode.Set] =
                                    rowTable["Всего денежных средств с учетом остатков, руб."].Value;
                                mkdfinance["MKDFINANCE_ENDAVANS", DBRowFieldMode.Set] =
                                    rowTable["Авансовые платежи потребителей (на конец периода), руб."].Value;
                                mkdfinance["MKDFINANCE_ENDPEREHOD", DBRowFieldMode.Set] =
                                    rowTable["Переходящие остатки денежных средств (на конец периода), руб."].Value;
                                mkdfinance["MKDFINANCE_ENDDEBT", DBRowFieldMode.Set] =
                                    rowTable["Задолженность потребителей (на конец периода), руб."].Value;
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Отчеты - Общая информация\"",
                                FenveVik.Logging.LogLevel.warning);

                        // Completed works: the lookup is keyed by house and type, or by type 14
                        // plus the name when the name is unknown, so a work already added by the
                        // planned-works section for this house can be found and receive its actual
                        // cost.
                        Table = house["Выполненные работы"];
                        if (Table != null)
                        {
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                foreach (var inside_row in InsideTable.Rows)
                                {
                                    object val = InsideTable.GetValueFromRow(inside_row, "Наименование работы");
                                    object completeWorkTypeId = set.GetValue("MKDCOMPLETEWORKTYPE", "MKDCOMPLETEWORKTYPE_ID",
                                        "MKDCOMPLETEWORKTYPE_NAME", val);

                                    DBRow mkdcompletework;
                                    if (!DBData.IsEmpty(completeWorkTypeId))
                                        mkdcompletework = set.GetRowOrNew("MKDCOMPLETEWORK", DBSelectMode.Select,
                                            "MKD_ID", mkd_id, "MKDCOMPLETEWORKTYPE_ID", completeWorkTypeId);
                                    else
                                        mkdcompletework = set.GetRowOrNew("MKDCOMPLETEWORK", DBSelectMode.Select,
                                            "MKD_ID", mkd_id, "MKDCOMPLETEWORKTYPE_ID", 14,
                                            "MKDCOMPLETEWORK_WORKNAME", val);

                                    mkdcompletework["MKDCOMPLETEWORK_FACTWORKCOST", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row,
                                            "Годовая фактическая стоимость работ/услуг (руб.)");


                                    // The fourth cell holds the nested table of sub works, each
                                    // becoming a new MKDCOMPLETESUBWORK row linked by
                                    // MKDCOMPLETEWORK_ID.
                                    var archive = (ReformaStructure.InsideTable) inside_row[3];
                                    foreach (var implementChildRow in archive.Rows)
                                    {
                                        DBRow implement = set.NewRow("MKDCOMPLETESUBWORK",
                                            "MKDCOMPLETEWORK_ID",
                                            mkdcompletework["MKDCOMPLETEWORK_ID", DBRowFieldMode.Set]);

                                        implement["MKDCOMPLETESUBWORK_WORKNAME", DBRowFieldMode.Set] =
                                            archive.GetValueFromRow(implementChildRow,
                                                "Наименование работы (услуги) в рамках выбранной работы (услуги)");

                                        implement["MKDCOMPLETESUBWORK_PERIODIC", DBRowFieldMode.Set] =
                                            archive.GetValueFromRow(implementChildRow,
                                                "Периодичность предоставления");
                                        // The unit is resolved only when the cell is not null; its
                                        // text goes through rel under "UNIT".
                                        if (archive.GetValueFromRow(implementChildRow, "Единица измерения") != null)
                                            implement["UNIT_ID", DBRowFieldMode.Set] = set.GetValue("UNIT", "UNIT_ID",
                                                "UNIT_NAME",
                                                ImportCore.g.rel["UNIT",
                                                    archive.GetValueFromRow(implementChildRow, "Единица измерения").ToString()]);

                                        implement["MKDCOMPLETESUBWORK_UNITCOST", DBRowFieldMode.Set] =
                                            archive.GetValueFromRow(implementChildRow,
                                                "Стоимость на единицу измерения (руб.)");
                                    }
                                }
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Отчеты - Выполненные работы\"",
                                FenveVik.Logging.LogLevel.warning);

                        // Quality claims go into the claim columns of the same per-house
                        // MKDFINANCE row.
                        Table = house["Претензии по качеству работ"];
                        if (Table != null)
                        {
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;

                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                ReformaStructure.Table rowTable = (ReformaStructure.Table) InsideTable.Rows[0][0];
                                DBRow mkdfinance = set.GetRowOrNew("MKDFINANCE", DBSelectMode.Select,
                                    "MKD_ID", mkd_id);

                                mkdfinance["MKDFINANCE_CLAIMCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Количество поступивших претензий, ед."].Value;

                                mkdfinance["MKDFINANCE_COMPCLAIMCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Количество удовлетворенных претензий, ед."].Value;

                                mkdfinance["MKDFINANCE_COMPDISCLAIMCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Количество претензий, в удовлетворении которых отказано, ед."].Value;

                                mkdfinance["MKDFINANCE_RECALCSUM", DBRowFieldMode.Set] =
                                    rowTable["Сумма произведенного перерасчета, руб."].Value;
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Отчеты - Претензии по качеству работ\"",
                                FenveVik.Logging.LogLevel.warning);

                        // This block fills the K-prefixed MKDFINANCE columns, so it does not
                        // overwrite the general report values that share the same labels.
                        Table = house["Фин. - Коммунальные услуги"];
                        if (Table != null)
                        {
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                ReformaStructure.Table rowTable = (ReformaStructure.Table) InsideTable.Rows[0][0];

                                DBRow mkdfinance = set.GetRowOrNew("MKDFINANCE", DBSelectMode.Select,
                                    "MKD_ID", mkd_id);

                                mkdfinance["MKDFINANCE_KSTARTAVANS", DBRowFieldMode.Set] =
                                    rowTable["Авансовые платежи потребителей (на начало периода), руб."].Value;

                                mkdfinance["MKDFINANCE_KSTARTOSTATOK", DBRowFieldMode.Set] =
                                    rowTable["Переходящие остатки денежных средств (на начало периода), руб."].Value;

                                mkdfinance["MKDFINANCE_KSTARTDEBTPOTR", DBRowFieldMode.Set] =
                                    rowTable["Задолженность потребителей (на начало периода), руб."].Value;

                                mkdfinance["MKDFINANCE_KENDAVANS", DBRowFieldMode.Set] =
                                    rowTable["Авансовые платежи потребителей (на конец периода), руб."].Value;

                                mkdfinance["MKDFINANCE_KENDPEREHOD", DBRowFieldMode.Set] =
                                    rowTable["Переходящие остатки денежных средств (на конец периода), руб."].Value;

                                mkdfinance["MKDFINANCE_KENDDEBT", DBRowFieldMode.Set] =
                                    rowTable["Задолженность потребителей (на конец периода), руб."].Value;


                                mkdfinance["MKDFINANCE_KCLAIMCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Количество поступивших претензий, ед."].Value;

                                mkdfinance["MKDFINANCE_KCOMPCLAIMCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Количество удовлетворенных претензий, ед."].Value;

                                mkdfinance["MKDFINANCE_KCOMPDISCLAIMCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Количество претензий, в удовлетворении которых отказано, ед."].Value;

                                mkdfinance["MKDFINANCE_KRECALCSUM", DBRowFieldMode.Set] =
                                    rowTable["Сумма произведенного перерасчета, руб."].Value;
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Отчеты - Коммунальные услуги\"",
                                FenveVik.Logging.LogLevel.warning);

                        // Utility volumes are written into the same MKDPUBSERVICE rows as the
                        // utilities section, found again by house and service.
                        Table = house["Объемы по коммунальным услугам"];
                        if (Table != null)
                        {
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                foreach (var inside_row in InsideTable.Rows)
                                {
                                    object service_id = set.GetValue("SERVICE", "SERVICE_ID",
                                        "SERVICE_NAME",
                                        ImportCore.g.rel["SERVICE", InsideTable.GetValueFromRow(inside_row, "Вид коммунальной услуги")]);

                                    DBRow pub = set.GetRowOrNew("MKDPUBSERVICE", DBSelectMode.Select,
                                        "MKD_ID", mkd_id, "SERVICE_ID", service_id);

                                    // The supply fact is resolved to a SUBMITTINGTYPE id, as in
                                    // the utilities section. A missing or empty value is treated
                                    // as "Не предоставляется".
                                    var sub_fact = InsideTable.GetValueFromRow(inside_row,
                                                "Факт предоставления");
                                    if (sub_fact == null || DBData.IsEquals(sub_fact, ""))
                                    {
                                        sub_fact = "Не предоставляется";
                                    }
                                    pub["MKDPUBSERVICE_SUBMITTING", DBRowFieldMode.Set] =
                                        set.GetValue(
                                            "SUBMITTINGTYPE", "SUBMITTINGTYPE_ID", "SUBMITTINGTYPE_NAME",
                                            sub_fact);

                                    // The accrued amount comes from the line itself; volume,
                                    // payments, debts and penalty come from the empty-label detail
                                    // table.
                                    pub["MKDPUBSERVICE_CREDITPOTR", DBRowFieldMode.Set] =
                                        InsideTable.GetValueFromRow(inside_row,
                                            "Начислено потребителям (руб.)");

                                    var rowTable = (ReformaStructure.Table) InsideTable.GetValueFromRow(inside_row, "");
                                    pub["MKDPUBSERVICE_GENERPOTR", DBRowFieldMode.Set] =
                                        rowTable["Общий объем потребления, нат. показ."].Value;

                                    pub["MKDPUBSERVICE_DEBITPOTR", DBRowFieldMode.Set] =
                                        rowTable["Оплачено потребителями, руб."].Value;

                                    pub["MKDPUBSERVICE_DEBTPOTR", DBRowFieldMode.Set] =
                                        rowTable["Задолженность потребителей, руб."].Value;

                                    pub["MKDPUBSERVICE_CREDITPROVID", DBRowFieldMode.Set] =
                                        rowTable[
                                                "Начислено поставщиком (поставщиками) коммунального ресурса, руб."]
                                            .Value;

                                    pub["MKDPUBSERVICE_DEBITPROV", DBRowFieldMode.Set] =
                                        rowTable[
                                                "Оплачено поставщику (поставщикам) коммунального ресурса, руб."]
                                            .Value;

                                    pub["MKDPUBSERVICE_DEBTPROV", DBRowFieldMode.Set] =
                                        rowTable[
                                                "Задолженность перед поставщиком (поставщиками) коммунального ресурса, руб."]
                                            .Value;

                                    pub["MKDPUBSERVICE_PENALTY", DBRowFieldMode.Set] =
                                        rowTable[
                                                "Размер пени и штрафов, уплаченных поставщику (поставщикам) коммунального ресурса, руб."]
                                            .Value;
                                }
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Отчеты - Объемы по коммунальным услугам\"",
                                FenveVik.Logging.LogLevel.warning);

                        // Claim and lawsuit counts and recovered funds are the last MKDFINANCE
                        // columns written for the house.
                        Table = house["Претензионно-исковая работа"];
                        if (Table != null)
                        {
                            for (int i = 0; i < Table.Rows.Count; i++)
                            {
                                InsideTable = Table.Rows[i].InsideTable;
                                if (InsideTable == null)
                                    continue;
                                if (!DBData.IsEquals(InsideTable.OrganizationName, import.OrganizationName))
                                    continue;

                                ReformaStructure.Table rowTable = (ReformaStructure.Table) InsideTable.Rows[0][0];
                                DBRow mkdfinance = set.GetRowOrNew("MKDFINANCE", DBSelectMode.Select,
                                    "MKD_ID", mkd_id);

                                mkdfinance["MKDFINANCE_DIRECTCLAIMCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Направлено претензий потребителям-должникам"].Value;

                                mkdfinance["MKDFINANCE_DIRECTISKCOUNT", DBRowFieldMode.Set] =
                                    rowTable["Направлено исковых заявлений"].Value;

                                mkdfinance["MKDFINANCE_FINCLAIMSUM", DBRowFieldMode.Set] =
                                    rowTable[
                                            "Получено денежных средств по результатам претензионно-исковой работы"]
                                        .Value;
                            }
                        }
                        else
                            OnLog($"Для адреса \"{house.Name}\" не найден раздел \"Отчеты - Претензионно-исковая работа\"",
                                FenveVik.Logging.LogLevel.warning);
                    }
                }

                #endregion



            }
            else
            {
                // Archive branch: the organization is filled first, with false as the third
                // argument, then each house with true.
                if (setting.ProcessAnketa && import.Archive_Organization != null)
                    reforma_v1.Fill(set, import.Archive_Organization, false, null);

                if (setting.ProcessMKDList && import.Archive_Houses != null)
                    foreach (Reforma_v1.TableContainer house in import.Archive_Houses)
                    {
                        // The archive organization's name is passed when it exists, otherwise
                        // import.OrganizationName.
                        reforma_v1.Fill(set, house, true, import.Archive_Organization?.Name ?? import.OrganizationName);
                    }
            }

            // Save is called before set.Commit; with AutoCommit off, the rows added above reach
            // the database only through this Commit.
            Save();
            set.Commit();
        }
    }
}
