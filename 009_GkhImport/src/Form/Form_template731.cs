/*
 * Imports a multi-sheet Excel workbook into the local database set. Only sheets with "checked" in
 * A1 are read, and the sheet name picks the layout. An "анкета" sheet yields one FIRM row and its
 * FIRMEXTEN row from a single data row. Every other checked sheet is read row by row from
 * startRowIndex: each non-empty address gets a HOME row and its MKD row, and the "осн", "фин" or
 * "лифт" branch then fills the tables keyed by that MKD id. All values come through one shared
 * cursor in Structure_excelSequence, set explicitly and then advanced cell by cell with Next, so
 * the order of the assignments is the template's column layout.
 */
namespace GkhImport.Form
{
    using System.Text.RegularExpressions;
    using FormSetting;
    using FormStructure;
    using ImportCore;

    /// <summary>
    /// Форма Шаблон для 731 приказа
    /// </summary>
    internal class Form_template731 : ImportBase
    {
        /// <summary>
        /// С какой строки начинаются данные
        /// </summary>
        private const int startRowIndex = 7;

        /// <summary>
        ///     Regex, который парсит год из строки
        /// </summary>
        private Regex regexParseYear = new Regex(@"\d{4}", RegexOptions.Compiled);

        /// <summary>
        ///     Конструктор
        /// </summary>
        public Form_template731()
        {
            // FillDataBase casts importFormStructure back to Structure_excelSequence, so this
            // field must still hold that type when the import runs, or the cast throws
            // InvalidCastException.
            importFormStructure = new Structure_excelSequence();
        }

        /// <summary>
        ///     Заполнить локальную базу данных
        /// </summary>
        /// <param name="dbPath">путь к локальной базе данных</param>
        /// <param name="dbClientLibPath">путь к клиентской библиотеке</param>
        /// <param name="dbCachePath">путь к кэшу</param>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // The base preparation runs before any sheet is touched; everything below reads
            // through structure.doc and writes through set.
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            // structure holds both the workbook (doc) and the read cursor (RowIndex, ColumnIndex)
            // that Current and Next work from, so every read below depends on where the previous
            // statement left that cursor.
            Structure_excelSequence structure = (Structure_excelSequence)importFormStructure;
            // The as cast yields null when the settings object is not a Setting_template731, and
            // reading Month on the next line would then throw NullReferenceException, so a
            // template731 setting is a precondition of the whole import.
            Setting_template731 setting = importSetting as Setting_template731;
            // month is read once and becomes part of the key of the MKDMONTHFIN and
            // MKDPUBSERVMONTHINFO rows, so every house on every financial sheet of one import is
            // filed under the same month.
            object month = setting.Month;

            // перебор по листам Excel
            for (int i = 0; i < structure.doc.SheetsCount; i++)
            {
                // Changing SheetIndex switches which sheet later reads through structure.doc,
                // SheetName and RowsCount refer to, so it has to happen before any of them is used
                // for this pass.
                structure.doc.SheetIndex = i;
                // Only sheets marked with the exact text "checked" in A1 are imported; any other
                // value, including an empty cell, skips the whole sheet without touching the
                // database.
                if (!structure.doc["A1"].IsEquals("checked")) continue;
                // sheetName is read after SheetIndex is set, so it names the current sheet; all
                // later branching is decided by substring tests on it.
                string sheetName = structure.doc.SheetName;
                // The order of the name tests matters: a sheet whose name contains "анкета" takes
                // this branch even if it also contains "осн", "фин" or "лифт".
                if (sheetName.IsContains("анкета"))
                {
                    // индексы для начала чтения
                    structure.RowIndex = startRowIndex;
                    // The questionnaire is one row starting at startRowIndex, column 0. There is
                    // no row loop here, so only that single row is imported per questionnaire
                    // sheet, and an empty first cell skips the sheet.
                    structure.ColumnIndex = 0;

                    // если первый ряд не указывает на данные
                    if (structure.Current().IsEmpty()) continue;

                    // Cell 0 is stored as FIRM_FULLNAME; cell 1, the address, doubles as the
                    // FIRM_NAME key used to find the firm.
                    object houseName = structure.Current(); // Имя дома
                    object address = structure.Next(); // адрес дома
                    // The firm is matched by FIRM_NAME equal to the address cell, not by INN, so
                    // re-importing the same address updates the same FIRM row, while a changed
                    // address leads GetRowOrNew to a different row.
                    var firmHome = set.GetRowOrNew("FIRM", new object[] { "FIRM_NAME", address });
                    // FIRMEXTEN is keyed by the firm's FIRM_ID, so it can only be fetched after
                    // firmHome exists; writing FIRM_ID back on the next line gives a newly created
                    // extension row its link to the firm.
                    var firmexten = set.GetRowOrNew("FIRMEXTEN", new object[] { "FIRM_ID", firmHome["FIRM_ID"] });
                    firmexten["FIRM_ID"] = firmHome["FIRM_ID"];
                    // The name and address are written after both lookups so that a newly created
                    // firm carries the same FIRM_NAME it was searched by.
                    firmHome["FIRM_FULLNAME"] = houseName;
                    firmHome["FIRM_NAME"] = address;
                    // From here each Next reads the following cell of the row. The order of these
                    // assignments is therefore the column order of the template: inserting,
                    // removing or reordering one line shifts every later field by one column.
                    firmHome["FIRM_ORGFORM"] = structure.Next();
                    firmHome["FIRM_FIO"] = structure.Next();
                    firmHome["FIRM_INN"] = structure.Next();
                    firmHome["FIRM_NUMBEROGRN"] = structure.Next();
                    firmHome["FIRM_DATEOGRN"] = structure.Next();
                    firmHome["FIRM_ADMINOGRN"] = structure.Next();
                    firmHome["FIRM_ADDRESSLEG"] = structure.Next();
                    firmHome["FIRM_ADDRESSACT"] = structure.Next();
                    firmHome["FIRM_ADDRESSMAIL"] = structure.Next();
                    firmHome["FIRM_MODEOPERAT"] = structure.Next();
                    firmHome["FIRM_DISPSERVADDRESS"] = structure.Next();
                    firmHome["FIRM_DISPSERVPHONES"] = structure.Next();
                    firmHome["FIRM_DISPSERVWORKMODE"] = structure.Next();
                    // Contact fields come after the dispatch service block; their position, not
                    // their meaning, decides which column they receive.
                    firmHome["FIRM_TELEPHONE"] = structure.Next();
                    firmHome["FIRM_EMAIL"] = structure.Next();
                    firmHome["FIRM_SITE"] = structure.Next();
                    firmHome["FIRM_SHARERF"] = structure.Next();
                    firmHome["FIRM_SHAREMUN"] = structure.Next();
                    firmHome["FIRM_ADDITINFO"] = structure.Next();
                    firmHome["FIRM_SHAREORG"] = structure.Next();
                    firmHome["FIRM_COUNTRFSUBJECTS"] = structure.Next();
                    firmHome["FIRM_COUNTMUNS"] = structure.Next();
                    firmHome["FIRM_OFFICECOUNT"] = structure.Next();
                    // The staff counts, then the dismissed-staff counts, occupy consecutive cells
                    // in the order total, admin, engineer, worker.
                    firmHome["FIRM_STAFFTOTAL"] = structure.Next();
                    firmHome["FIRM_STAFFADMIN"] = structure.Next();
                    firmHome["FIRM_STAFFENGINEER"] = structure.Next();
                    firmHome["FIRM_STAFFWORKER"] = structure.Next();
                    firmHome["FIRM_STAFFFIRETOTAL"] = structure.Next();
                    firmHome["FIRM_STAFFFIREDADMIN"] = structure.Next();
                    firmHome["FIRM_STAFFFIREDENGINEER"] = structure.Next();
                    firmHome["FIRM_STAFFFIREDWORKER"] = structure.Next();
                    // Values are stored as read, with no type conversion, so a text cell in a
                    // count column reaches the database as text.
                    firmHome["FIRM_ACCIDENTCOUNT"] = structure.Next();
                    firmHome["FIRM_PENALTYCOUNT"] = structure.Next();
                    firmHome["FIRM_COPYDOCS"] = structure.Next();
                    firmHome["FIRM_MEMBERTSJ"] = structure.Next();
                    firmHome["FIRM_MEMBERCOMISS"] = structure.Next();
                    firmHome["FIRM_ARBITINFO"] = structure.Next();

                    // The FIRMEXTEN fields continue on the same row immediately after
                    // FIRM_ARBITINFO, in the groups JF, FP, Z and D, each group written in its
                    // column order.
                    firmexten["FIRMEXTEN_JF_1"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_2"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_2_1"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_2_2"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_2_3"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_2_4"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_3"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_3_1"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_3_2"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_3_3"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_3_4"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_4"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_4_1"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_4_2"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_4_3"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_4_4"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_4_5"] = structure.Next();
                    // JF_5 has only two sub-items, so JF_6 starts two cells after it.
                    firmexten["FIRMEXTEN_JF_5"] = structure.Next(); 
                    firmexten["FIRMEXTEN_JF_5_1"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_5_2"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_6"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_6_1"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_6_2"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_6_3"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_6_4"] = structure.Next();
                    firmexten["FIRMEXTEN_JF_6_5"] = structure.Next();

                    // FP block. It goes from FIRMEXTEN_FP_6_6 straight to FIRMEXTEN_FP_8, so the
                    // cell after FP_6_6 is the one stored in FP_8.
                    firmexten["FIRMEXTEN_FP_1"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_1_1"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_1_2"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_1_3"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_1_4"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_1_5"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_2"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_2_1"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_2_2"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_2_3"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_2_4"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_2_5"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_3"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_3_1"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_3_2"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_3_3"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_3_4"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_3_5"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_3_6"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_4"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_4_1"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_4_2"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_4_3"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_4_4"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_4_5"] = structure.Next();
                    // FP_5 has three sub-items, one fewer than FP_1 to FP_4 have sub-items beyond
                    // the fourth, so counting cells by pattern would misplace the later fields.
                    firmexten["FIRMEXTEN_FP_5"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_5_1"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_5_2"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_5_3"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_6"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_6_1"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_6_2"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_6_3"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_6_4"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_6_5"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_6_6"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_8"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_9"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_10"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_11"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_12"] = structure.Next();
                    firmexten["FIRMEXTEN_FP_13"] = structure.Next();

                    // The Z block follows FP_13 with no gap.
                    firmexten["FIRMEXTEN_Z_1"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_1_1"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_1_2"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_1_3"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_1_4"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_1_5"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_2"] = structure.Next();
                    // Z_2 has no sub-items, so Z_3 is read from the very next cell.
                    firmexten["FIRMEXTEN_Z_3"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_3_1"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_3_2"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_3_3"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_3_4"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_3_5"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_3_6"] = structure.Next();
                    // Z_4 is also a single cell; Z_5 and its six sub-items follow directly.
                    firmexten["FIRMEXTEN_Z_4"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_5"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_5_1"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_5_2"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_5_3"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_5_4"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_5_5"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_5_6"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_6"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_6_1"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_6_2"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_6_3"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_6_4"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_6_5"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_7"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_7_1"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_7_2"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_7_3"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_7_4"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_7_5"] = structure.Next();
                    firmexten["FIRMEXTEN_Z_7_6"] = structure.Next();

                    // The D block is the last part of the questionnaire row.
                    firmexten["FIRMEXTEN_D_1"] = structure.Next();
                    firmexten["FIRMEXTEN_D_1_1"] = structure.Next();
                    firmexten["FIRMEXTEN_D_1_2"] = structure.Next();
                    firmexten["FIRMEXTEN_D_1_3"] = structure.Next();
                    firmexten["FIRMEXTEN_D_1_4"] = structure.Next();
                    firmexten["FIRMEXTEN_D_1_5"] = structure.Next();
                    firmexten["FIRMEXTEN_D_2"] = structure.Next();
                    firmexten["FIRMEXTEN_D_2_1"] = structure.Next();
                    firmexten["FIRMEXTEN_D_2_2"] = structure.Next();
                    firmexten["FIRMEXTEN_D_2_3"] = structure.Next();
                    firmexten["FIRMEXTEN_D_2_4"] = structure.Next();
                    firmexten["FIRMEXTEN_D_2_5"] = structure.Next();
                    firmexten["FIRMEXTEN_D_3"] = structure.Next();
                    firmexten["FIRMEXTEN_D_3_1"] = structure.Next();
                    firmexten["FIRMEXTEN_D_3_2"] = structure.Next();
                    firmexten["FIRMEXTEN_D_3_3"] = structure.Next();
                    firmexten["FIRMEXTEN_D_3_4"] = structure.Next();
                    firmexten["FIRMEXTEN_D_3_5"] = structure.Next();
                    firmexten["FIRMEXTEN_D_3_6"] = structure.Next();
                    firmexten["FIRMEXTEN_D_4"] = structure.Next();
                    firmexten["FIRMEXTEN_D_4_1"] = structure.Next();
                    firmexten["FIRMEXTEN_D_4_2"] = structure.Next();
                    firmexten["FIRMEXTEN_D_4_3"] = structure.Next();
                    firmexten["FIRMEXTEN_D_4_4"] = structure.Next();
                    firmexten["FIRMEXTEN_D_4_5"] = structure.Next();
                    // This read advances the cursor by one cell; removing the line would move
                    // FIRMEXTEN_D_5 and every later D field one column to the left.
                    firmexten[""] = structure.Next();
                    firmexten["FIRMEXTEN_D_5"] = structure.Next();
                    firmexten["FIRMEXTEN_D_5_1"] = structure.Next();
                    firmexten["FIRMEXTEN_D_5_2"] = structure.Next();
                    firmexten["FIRMEXTEN_D_5_3"] = structure.Next();
                    firmexten["FIRMEXTEN_D_5_4"] = structure.Next();
                    firmexten["FIRMEXTEN_D_5_5"] = structure.Next();
                    // Likewise this read consumes the cell between FIRMEXTEN_D_5_5 and
                    // FIRMEXTEN_D_6, keeping the last three fields on their columns.
                    firmexten[""] = structure.Next();
                    firmexten["FIRMEXTEN_D_6"] = structure.Next();
                    firmexten["FIRMEXTEN_D_7"] = structure.Next();
                    // Nothing is saved here: the firm rows stay in set until Save runs after the
                    // sheet loop.
                    firmexten["FIRMEXTEN_D_8"] = structure.Next();
                }
                else
                {
                    // House sheets hold one house per row from startRowIndex up to, but not
                    // including, RowsCount.
                    for (int j = startRowIndex; j < structure.doc.RowsCount; j++)
                    {
                        // The row is set explicitly for every iteration, so nothing left over from
                        // the previous row's Next calls carries over.
                        structure.RowIndex = j;
                        // Column 1 is the address column; column 0 is never read on house sheets.
                        structure.ColumnIndex = 1;

                        // текуший обрабатываемый ряд в структуре файла
                        object address = structure.Current();

                        // Rows without an address are skipped entirely, so blank spacer rows
                        // inside the data create no HOME or MKD rows and consume none of the
                        // branches below.
                        if (address.IsEmpty())
                        {
                            continue;
                        }

                        // Тк. Помещение может быть или не быть новым, создаем или вытаскиваем из репозитория
                        var home = set.GetRowOrNew("HOME", new object[] { "HOME_ADDRESS", structure.Current() });

                        // присваиваем значения полям
                        home["HOME_ADDRESS"] = structure.Current();

                        // Лист МКД
                        var mkd = set.GetRowOrNew("MKD", new object[] { "HOME_ID", home["HOME_ID"] });

                        // присваиваем значения полям
                        mkd["HOME_ID"] = home["HOME_ID"];
                        // MKD is looked up by HOME_ID, so each address maps to one MKD row. mkdID
                        // is captured once and keys every dependent row written below.
                        object mkdID = mkd["MKD_ID"];

                        // Column 2 is the first data column after the address. The "осн" branch
                        // reads it with Current, while the "фин" and "лифт" branches reset to
                        // column 1 and start with Next. A checked sheet whose name matches none of
                        // the three still gets HOME and MKD rows for each address.
                        structure.ColumnIndex = 2;
                        
                        // работа с листами 
                        if (sheetName.IsContains("осн"))
                        {
                            #region "осн. информация о МКД"
                            // функции вызываются в порядке инкремента структури Excel

                            //тип дома, нас.пункт,состояние жилищного фонда,регистрационный номер объекта, 
                            //признак МКД, дата, реквизиты документа
                            object homeType = structure.Current();
                            // An empty home type leaves HOMETYPE_ID unchanged; otherwise HOMETYPE
                            // is found or created by name, so an unfamiliar spelling adds a new
                            // reference row.
                            if (!homeType.IsEmpty())
                            {
                                var homeTypeRow = set.GetRowOrNew("HOMETYPE", new object[] { "HOMETYPE_NAME", homeType });

                                // присваиваем значения полям
                                homeTypeRow["HOMETYPE_NAME"] = homeType;
                                // The id is copied after the name is written, so a freshly created
                                // type row is linked the same way as an existing one.
                                mkd["HOMETYPE_ID"] = homeTypeRow["HOMETYPE_ID"];
                            }

                            // From here on each Next reads the following column, starting at
                            // column 3, so these reads must stay in the column order of the sheet.
                            mkd["MKD_PLACE"] = structure.Next();
                            object lifeCicle = structure.Next();
                            if (!lifeCicle.IsEmpty())
                            {
                                // MKDLIFECICLE is only looked up, never created; an unknown value
                                // stores whatever GetValue yields when nothing matches.
                                var lifeCicleid = set.GetValue("MKDLIFECICLE", "MKDLIFECICLE_ID", new object[] { "MKDLIFECICLE_NAME", lifeCicle });
                                mkd["MKDLIFECICLE_ID"] = lifeCicleid;
                            }

                            object statefond = structure.Next();
                            if (!statefond.IsEmpty())
                            {
                                // The housing stock state is find-or-create by name, following the
                                // same pattern as HOMETYPE.
                                var mkdState = set.GetRowOrNew("MKDSTATE", new object[] { "MKDSTATE_NAME", statefond });

                                // присваиваем значения полям
                                mkdState["MKDSTATE_NAME"] = statefond;
                                mkd["MKDSTATE_ID"] = mkdState["MKDSTATE_ID"];
                            }

                            // The privatization start date is copied as read, without parsing.
                            mkd["MKD_PRIVATIZACIASTARTDATE"] = structure.Next();
                            object wallType = structure.Next();
                            if (!wallType.IsEmpty())
                            {
                                // Wall types are looked up with GetRow, which can return null.
                                // Unknown values are ignored and leave TYPEWALLS_ID as it was. A
                                // match gets TYPEWALLS_NAMEREFORMA set to the sheet text.
                                var wallRow = set.GetRow("TYPEWALLS", new object[] { "TYPEWALLS_NAME", wallType });
                                if (wallRow != null)
                                {
                                    wallRow["TYPEWALLS_NAMEREFORMA"] = wallType;
                                    mkd["TYPEWALLS_ID"] = wallRow["TYPEWALLS_ID"];
                                }
                            }

                            //серии, перекрытии
                            object floorType = structure.Next();
                            if (!floorType.IsEmpty())
                            {
                                // Overlap types follow the same lookup-only rule as wall types: no
                                // TYPEOVERLAP row is created for unknown text.
                                var floorRow = set.GetRow("TYPEOVERLAP", new object[] { "TYPEOVERLAP_NAME", floorType });
                                if (floorRow != null)
                                {
                                    // TYPEOVERLAP_NAME is written only when the matched row has it
                                    // empty, so an existing name is never overwritten.
                                    if (floorRow["TYPEOVERLAP_NAME"].IsEmpty())
                                    {
                                        floorRow["TYPEOVERLAP_NAME"] = floorType;
                                    }

                                    mkd["TYPEOVERLAP_ID"] = floorRow["TYPEOVERLAP_ID"];
                                }
                            }

                            // The following house fields are copied straight from consecutive
                            // cells, from the commissioning year through wear, with no conversion
                            // or validation.
                            mkd["MKD_YEARCOMMIS"] = structure.Next();
                            mkd["MKD_FLOORHOME"] = structure.Next();
                            mkd["MKD_NUMENTRAN"] = structure.Next();
                            mkd["MKD_LIFTCOUNT"] = structure.Next();
                            mkd["MKD_SLIFETOTAL"] = structure.Next();
                            mkd["MKD_SLIFEPRIV"] = structure.Next();
                            mkd["MKD_SLIFEMUN"] = structure.Next();
                            mkd["MKD_SLIFEGOS"] = structure.Next();
                            mkd["MKD_SUNLIFETOTAL"] = structure.Next();
                            mkd["MKD_DESINGFEATURES"] = structure.Next();
                            mkd["MKD_SPECIFICHEAFLOWRATEFACT"] = structure.Next();
                            mkd["MKD_SPECIFICHEAFLOWRATENORM"] = structure.Next();
                            mkd["MKD_NUMPEOPLE"] = structure.Next();
                            mkd["MKD_NUMACCOUNT"] = structure.Next();
                            mkd["MKD_SHOME"] = structure.Next();
                            mkd["MKD_SCONSTRUCTION"] = structure.Next();
                            mkd["MKD_AREANUMINV"] = structure.Next();
                            mkd["MKD_AREANUMKAD"] = structure.Next();
                            mkd["MKD_AREAFACT"] = structure.Next();
                            mkd["MKD_AREAHOMETO"] = structure.Next();
                            mkd["MKD_NUMFLAT"] = structure.Next();
                            mkd["MKD_CLASSENEF"] = structure.Next();
                            mkd["MKD_DATAENINSP"] = structure.Next();
                            mkd["MKD_IZNOS"] = structure.Next();

                            // общее имущество
                            object propertyId1 = 1;
                            // Three MKDCOMMONPROPERTY rows are written, keyed by MKD_ID plus
                            // PROPERTY_ID 1, 3 and 4 in that order. Each takes its wear value from
                            // the next cell, so the pairing of id and column rests only on this
                            // order.
                            DBSetExtension.DBRow videoselfRow = set.GetRowOrNew("MKDCOMMONPROPERTY", new object[] { "MKD_ID", mkdID, "PROPERTY_ID", propertyId1 });
                            videoselfRow["MKD_ID"] = mkdID;
                            videoselfRow["PROPERTY_ID"] = propertyId1;
                            videoselfRow["MKDCOMMONPROPERTY_IZNOS"] = structure.Next();

                            object propertyId2 = 3;
                            // The second common-property cell belongs to PROPERTY_ID 3.
                            DBSetExtension.DBRow playsRow = set.GetRowOrNew("MKDCOMMONPROPERTY", new object[] { "MKD_ID", mkdID, "PROPERTY_ID", propertyId2 });
                            playsRow["MKD_ID"] = mkdID;
                            playsRow["PROPERTY_ID"] = propertyId2;
                            playsRow["MKDCOMMONPROPERTY_IZNOS"] = structure.Next();

                            object propertyId3 = 4;
                            // The third common-property cell belongs to PROPERTY_ID 4.
                            DBSetExtension.DBRow managemtRow = set.GetRowOrNew("MKDCOMMONPROPERTY", new object[] { "MKD_ID", mkdID, "PROPERTY_ID", propertyId3 });
                            managemtRow["MKD_ID"] = mkdID;
                            managemtRow["PROPERTY_ID"] = propertyId3;
                            managemtRow["MKDCOMMONPROPERTY_IZNOS"] = structure.Next();

                            // Подвал
                            DBSetExtension.DBRow foundationRow = set.GetRowOrNew("MKDBASEMENT", new object[] { "MKD_ID", mkdID });
                            // The basement, common-area, roof, facade and chute rows each exist
                            // once per house, keyed by MKD_ID alone, so re-importing overwrites
                            // them.
                            foundationRow["MKD_ID"] = mkdID;
                            object foundationVal = structure.Next();
                            if (!foundationVal.IsEmpty())
                            {
                                // The basement type is lookup-only; an empty cell leaves
                                // TYPEBASEMENT_ID unchanged.
                                object foundationId = set.GetValue("TYPEBASEMENT", "TYPEBASEMENT_ID", new object[] { "TYPEBASEMENT_NAME", foundationVal });
                                foundationRow["TYPEBASEMENT_ID"] = foundationId;
                            }

                            foundationRow["MKDBASEMENT_STOTAL"] = structure.Next();
                            object foundationRepairYear = structure.Next();
                            // Repair years are stored twice: the year extracted by parseYear, and
                            // the raw text in the matching STR column. A cell like "2005, 2012"
                            // keeps its full text while the year field gets "2005".
                            foundationRow["MKDBASEMENT_LASTREPAIRYEAR"] = parseYear(foundationRepairYear);
                            foundationRow["MKDBASEMENT_LASTREPAIRYEARSTR"] = foundationRepairYear;

                            // ОИ
                            DBSetExtension.DBRow oiCommonRow = set.GetRowOrNew("MKDCOMMONAREAS", new object[] { "MKD_ID", mkdID });
                            oiCommonRow["MKD_ID"] = mkdID;
                            // Common areas take two cells: total area, then repair year.
                            oiCommonRow["MKDCOMMONAREAS_STOTAL"] = structure.Next();
                            object oiRepairYear = structure.Next();
                            oiCommonRow["MKDCOMMONAREAS_LASTREPAIRYEAR"] = parseYear(oiRepairYear);
                            oiCommonRow["MKDCOMMONAREAS_LASTREPAIRYEARST"] = oiRepairYear;

                            // кровля
                            DBSetExtension.DBRow roofRow = set.GetRowOrNew("MKDDRAIN", new object[] { "MKD_ID", mkdID });
                            roofRow["MKD_ID"] = mkdID;
                            // The roof takes six cells: the total area, four areas by roof kind,
                            // then the repair year.
                            roofRow["MKDDRAIN_STOTAL"] = structure.Next();
                            roofRow["MKDDRAIN_SSHIVERPITCHED"] = structure.Next();
                            roofRow["MKDDRAIN_SMETALPITCHED"] = structure.Next();
                            roofRow["MKDDRAIN_SOTHERPITCHED"] = structure.Next();
                            roofRow["MKDDRAIN_SFLAT"] = structure.Next();
                            object roofRepairYear = structure.Next();
                            roofRow["MKDDRAIN_LASTREPAIRYEAR"] = parseYear(roofRepairYear);
                            roofRow["MKDDRAIN_LASTREPAIRYEARSTR"] = roofRepairYear;

                            // фасад
                            DBSetExtension.DBRow fasadRow = set.GetRowOrNew("MKDFRONT", new object[] { "MKD_ID", mkdID });
                            fasadRow["MKD_ID"] = mkdID;
                            // The facade takes seventeen area cells before its repair year, so
                            // this block is where a column miscount most easily shifts later
                            // systems.
                            fasadRow["MKDFRONT_STOTAL"] = structure.Next();
                            fasadRow["MKDFRONT_SPLASTER"] = structure.Next();
                            fasadRow["MKDFRONT_SNOTPLASTER"] = structure.Next();
                            fasadRow["MKDFRONT_SPANEL"] = structure.Next();
                            fasadRow["MKDFRONT_SPLITKA"] = structure.Next();
                            fasadRow["MKDFRONT_SSIDING"] = structure.Next();
                            fasadRow["MKDFRONT_SWOOD"] = structure.Next();
                            fasadRow["MKDFRONT_SDECORPLASTER"] = structure.Next();
                            fasadRow["MKDFRONT_SWARMEDPANEL"] = structure.Next();
                            fasadRow["MKDFRONT_SWARMEDSIDING"] = structure.Next();
                            fasadRow["MKDFRONT_SBLINDAREA"] = structure.Next();
                            fasadRow["MKDFRONT_SGLAZINGCOMMONUSEWOOD"] = structure.Next();
                            fasadRow["MKDFRONT_SGLAZINGCOMMONUSEPLAST"] = structure.Next();
                            fasadRow["MKDFRONT_SGLAZINGPRIVUSEWOOD"] = structure.Next();
                            fasadRow["MKDFRONT_SGLAZINGPRIVUSEPLASTIC"] = structure.Next();
                            fasadRow["MKDFRONT_SMETALDOORFILLING"] = structure.Next();
                            fasadRow["MKDFRONT_SOTHERDOORFILLING"] = structure.Next();
                            object fasadRepairYear = structure.Next();
                            fasadRow["MKDFRONT_LASTREPAIRYEAR"] = parseYear(fasadRepairYear);
                            fasadRow["MKDFRONT_LASTREPAIRYEARSTR"] = fasadRepairYear;

                            // мусоропроводы
                            DBSetExtension.DBRow rubbishRow = set.GetRowOrNew("MKDCHUTE", new object[] { "MKD_ID", mkdID });
                            rubbishRow["MKD_ID"] = mkdID;
                            // The chute takes two cells: a value, then the repair year.
                            rubbishRow["MKDCHUTE_ST"] = structure.Next();
                            object rubbishRepairYear = structure.Next();
                            rubbishRow["MKDCHUTE_LASTREPAIRYEAR"] = parseYear(rubbishRepairYear);
                            rubbishRow["MKDCHUTE_LASTREPAIRYEARSTR"] = rubbishRepairYear;

                            // отопление
                            DBSetExtension.DBRow heatRow = set.GetRowOrNew("MKDHEATING", new object[] { "MKD_ID", mkdID });
                            heatRow["MKD_ID"] = mkdID;
                            // The heating type is matched on MKDHEATINGTYPE_NAME first. Only if
                            // that yields an empty result is it matched on
                            // MKDHEATINGTYPE_NAMEREFORMA, so either wording resolves to the same
                            // id. No type row is created.
                            object heatVal = structure.Next();
                            if (!heatVal.IsEmpty())
                            {
                                object heatVid = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", new object[] { "MKDHEATINGTYPE_NAME", heatVal });
                                if (heatVid.IsEmpty())
                                {
                                    heatVid = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", new object[] { "MKDHEATINGTYPE_NAMEREFORMA", heatVal });
                                }

                                heatRow["MKDHEATINGTYPE_ID"] = heatVid;
                            }

                            // After the type come the elevator, pipe length and repair year, then
                            // three counts and the meter type. That makes heating nine cells long,
                            // one more than hot water.
                            heatRow["MKDHEATING_ELEV"] = structure.Next();
                            heatRow["MKDHEATING_LENTUBE"] = structure.Next();
                            object heatRepairYear = structure.Next();
                            heatRow["MKDHEATING_LASTREPAIRYEAR"] = parseYear(heatRepairYear);
                            heatRow["MKDHEATING_LASTREPAIRYEARSTR"] = heatRepairYear;
                            heatRow["MKDHEATING_INPUTPOINTCOUNT"] = structure.Next();
                            heatRow["MKDHEATING_CONTROLNODECOUNT"] = structure.Next();
                            heatRow["MKDHEATING_ACCOUNTINGDEVICECNT"] = structure.Next();
                            // The meter type is resolved against TYPEACCOUNTINGDEVICE by name
                            // only. The hot water, cold water, gas and electricity blocks use the
                            // same lookup.
                            object heatVid2 = structure.Next();
                            if (!heatVid2.IsEmpty())
                            {
                                object heatVid3 = set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", heatVid2 });
                                heatRow["TYPEACCOUNTINGDEVICE_ID"] = heatVid3;
                            }

                            // гвс
                            DBSetExtension.DBRow hwsRow = set.GetRowOrNew("MKDHOTWS", new object[] { "MKD_ID", mkdID });
                            hwsRow["MKD_ID"] = mkdID;
                            // The hot-water type uses the same two-step name lookup as heating.
                            object hwsVal = structure.Next();
                            if (!hwsVal.IsEmpty())
                            {
                                object hwsVid = set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", new object[] { "MKDHOTWSTYPE_NAME", hwsVal });
                                if (hwsVid.IsEmpty())
                                {
                                    hwsVid = set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", new object[] { "MKDHOTWSTYPE_NAMEREFORMA", hwsVal });
                                }

                                hwsRow["MKDHOTWSTYPE_ID"] = hwsVid;
                            }

                            // Hot water has no elevator cell, so the pipe length directly follows
                            // the type cell.
                            hwsRow["MKDHOTWS_LENTUBE"] = structure.Next();
                            object hwsRepairYear = structure.Next();
                            hwsRow["MKDHOTWS_LASTREPAIRYEAR"] = parseYear(hwsRepairYear);
                            hwsRow["MKDHOTWS_LASTREPAIRYEARSTR"] = hwsRepairYear;
                            hwsRow["MKDHOTWS_INPUTPOINTCOUNT"] = structure.Next();
                            hwsRow["MKDHOTWS_CONTROLNODECOUNT"] = structure.Next();
                            hwsRow["MKDHOTWS_ACCOUNTINGDEVICECNT"] = structure.Next();
                            object hwsVidPU = structure.Next();
                            if (!hwsVidPU.IsEmpty())
                            {
                                object hwsVidPU2 = set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", hwsVidPU });
                                hwsRow["TYPEACCOUNTINGDEVICE_ID"] = hwsVidPU2;
                            }
                            
                            // ВиК
                            object coldTypeVal = structure.Next();
                            // The exact text "централизованная" is rewritten to "централизованное"
                            // before the lookup. string == is an ordinal, case-sensitive
                            // comparison, so any other casing or extra spaces pass through
                            // unchanged.
                            if (System.Convert.ToString(coldTypeVal) == "централизованная")
                                coldTypeVal = "централизованное";
                            DBSetExtension.DBRow coldRow = set.GetRowOrNew("MKDCOLDWS", new object[] { "MKD_ID", mkdID });
                            coldRow["MKD_ID"] = mkdID;

                            if (!coldTypeVal.IsEmpty())
                            {
                                // The cold-water type then goes through the same NAME then
                                // NAMEREFORMA lookup as the other systems.
                                object coldType = set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", new object[] { "MKDCOLDWSTYPE_NAME", coldTypeVal });
                                if (coldType.IsEmpty())
                                {
                                    coldType = set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", new object[] { "MKDCOLDWSTYPE_NAMEREFORMA", coldTypeVal });
                                }

                                coldRow["MKDCOLDWSTYPE_ID"] = coldType;
                            }
                            
                            // Cold water has no controller-node count: after input points come the
                            // device count and then the meter type. The block is two cells shorter
                            // than heating.
                            coldRow["MKDCOLDWS_LENTUBE"] = structure.Next();
                            object coldRepairYear = structure.Next();
                            coldRow["MKDCOLDWS_LASTREPAIRYEAR"] = parseYear(coldRepairYear);
                            coldRow["MKDCOLDWS_LASTREPAIRYEARSTR"] = coldRepairYear;
                            coldRow["MKDCOLDWS_INPUTPOINTCOUNT"] = structure.Next();
                            coldRow["MKDCOLDWS_CONTROLDEVICECNT"] = structure.Next();
                            object coldVid2 = structure.Next();
                            if (!coldVid2.IsEmpty())
                            {
                                object coldVid3 = set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", coldVid2 });
                                coldRow["TYPEACCOUNTINGDEVICE_ID"] = coldVid3;
                            }

                            //водоотведение
                            DBSetExtension.DBRow wasteRow = set.GetRowOrNew("MKDSEVERAGE", new object[] { "MKD_ID", mkdID });
                            wasteRow["MKD_ID"] = mkdID;
                            object wasteTypeVal = structure.Next();

                            // The sewerage type is resolved with the same two-step lookup. This
                            // block has no meter cells, only pipe length and repair year.
                            if (!wasteTypeVal.IsEmpty())
                            {
                                var wasteType = set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", new object[] { "MKDSEVERAGETYPE_NAME", wasteTypeVal });
                                if (wasteType.IsEmpty())
                                {
                                    wasteType = set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", new object[] { "MKDSEVERAGETYPE_NAMEREFORMA", wasteTypeVal });
                                }

                                wasteRow["MKDSEVERAGETYPE_ID"] = wasteType;
                            }

                            wasteRow["MKDSEVERAGE_LENTUBE"] = structure.Next();
                            object wasteRepairYear = structure.Next();
                            wasteRow["MKDSEVERAGE_LASTREPAIRYEAR"] = parseYear(wasteRepairYear);
                            wasteRow["MKDSEVERAGE_LASTREPAIRYEARSTR"] = wasteRepairYear;

                            // газоснабжение
                            DBSetExtension.DBRow gasRow = set.GetRowOrNew("MKDGAS", new object[] { "MKD_ID", mkdID });
                            gasRow["MKD_ID"] = mkdID;
                            object gasTypeVal = structure.Next();
                            // Gas uses the two-step type lookup too, and has an extra cell,
                            // LENTUBEBAD, between LENTUBE and the repair year.
                            if (!gasTypeVal.IsEmpty())
                            {
                                var gasTypeVal2 = set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID", new object[] { "MKDGASTYPE_NAME", gasTypeVal });
                                if (gasTypeVal2.IsEmpty())
                                {
                                    gasTypeVal2 = set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID", new object[] { "MKDGASTYPE_NAMEREFORMA", gasTypeVal });
                                }

                                gasRow["MKDGASTYPE_ID"] = gasTypeVal2;
                            }

                            gasRow["MKDGAS_LENTUBE"] = structure.Next();
                            gasRow["MKDGAS_LENTUBEBAD"] = structure.Next();
                            object gasRepairYear = structure.Next();
                            gasRow["MKDGAS_LASTREPAIRYEAR"] = parseYear(gasRepairYear);
                            gasRow["MKDGAS_LASTREPAIRYEARSTR"] = gasRepairYear;
                            gasRow["MKDGAS_INPUTPOINTCOUNT"] = structure.Next();
                            gasRow["MKDGAS_CONTROLDEVICECNT"] = structure.Next();
                            object gasTypeVal3 = structure.Next();
                            if (!gasTypeVal3.IsEmpty())
                            {
                                var gasTypeVal4 = set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", gasTypeVal3 });
                                gasRow["TYPEACCOUNTINGDEVICE_ID"] = gasTypeVal4;
                            }

                            //электроснабжение
                            DBSetExtension.DBRow elecRow = set.GetRowOrNew("MKDELECTRICITY", new object[] { "MKD_ID", mkdID });
                            elecRow["MKD_ID"] = mkdID;
                            object elecVal = structure.Next();
                            // Electricity follows the gas layout, minus the extra cable cell:
                            // type, cable length, repair year, two counts, meter type.
                            if (!elecVal.IsEmpty())
                            {
                                object elecVid = set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID", new object[] { "MKDELECTRICITYTYPE_NAME", elecVal });
                                if (elecVid.IsEmpty())
                                {
                                    elecVid = set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID", new object[] { "MKDELECTRICITYTYPE_NAMEREFORMA", elecVal });
                                }

                                elecRow["MKDELECTRICITYTYPE_ID"] = elecVid;
                            }

                            elecRow["MKDELECTRICITY_LENCABLE"] = structure.Next();
                            object elecRepairYear = structure.Next();
                            elecRow["MKDELECTRICITY_LASTREPAIRYEAR"] = parseYear(elecRepairYear);
                            elecRow["MKDELECTRICITY_LASTREPAIRYEARST"] = elecRepairYear;
                            elecRow["MKDELECTRICITY_INPUTPOINTCOUNT"] = structure.Next();
                            elecRow["MKDELECTRICITY_CONTROLDEVICECNT"] = structure.Next();
                            object elecVidPU = structure.Next();
                            if (!elecVidPU.IsEmpty())
                            {
                                object elecVidPU2 = set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", elecVidPU });
                                elecRow["TYPEACCOUNTINGDEVICE_ID"] = elecVidPU2;
                            }

                            // организации
                            object[] serviceIds = { 1, 2, 3, 6, 7, 8 };
                            // Each of the six service ids owns a block of five consecutive cells,
                            // 30 in all. The service an organisation belongs to is fixed by the
                            // block's position in this loop, not by anything written in the sheet.
                            for (int j2 = 0; j2 < serviceIds.Length; j2++)
                            {
                                object inn = structure.Next(); // FIRM_INN
                                object organName = structure.Next(); // FIRM_NAME
                                object descreption = structure.Next(); // FIRM_ADDITINFO
                                object isMO = structure.Next(); // MKDPUBLICSERVICE_ISMANORG
                                // All five cells are read before the empty-name check, so a
                                // skipped block still advances the cursor by five and the next
                                // service stays aligned.
                                object organRow = structure.Next();
                                if (organName.IsEmpty())
                                {
                                    continue;
                                }

                                // The organisation is matched on FIRM_NAME, the same column the
                                // questionnaire branch fills with addresses. Its INN and
                                // additional info are overwritten with this sheet's values even
                                // when they are empty.
                                DBSetExtension.DBRow firmRow = set.GetRowOrNew("FIRM", new object[] { "FIRM_NAME", organName });
                                firmRow["FIRM_NAME"] = organName;
                                firmRow["FIRM_INN"] = inn;
                                firmRow["FIRM_ADDITINFO"] = descreption;
                                
                                // There is one MKDPUBLICSERVICE row per house and service id. A
                                // block with no organisation name leaves any existing row for that
                                // service untouched.
                                DBSetExtension.DBRow cf10v1Row = set.GetRowOrNew("MKDPUBLICSERVICE", new object[] { "MKD_ID", mkdID, "SERVICE_ID", serviceIds[j2] });
                                
                                cf10v1Row["MKD_ID"] = mkdID;
                                cf10v1Row["SERVICE_ID"] = serviceIds[j2];
                                cf10v1Row["FIRM_ID_RESOURCE"] = firmRow["FIRM_ID"];
                                // The raw flag cell is stored as read, with no conversion to a
                                // boolean.
                                cf10v1Row["MKDPUBLICSERVICE_ISMANORG"] = isMO;
                            }

                            // сведения об управляющей компании
                            DBSetExtension.DBRow mUkRow = set.GetRowOrNew("MKDMANAGEFIRM", new object[] { "MKD_ID", mkdID });
                            mUkRow["MKD_ID"] = mkdID;
                            object mUkVal = structure.Next();
                            // The document type is resolved to CONTRAGENTDOC_ID by name, while the
                            // raw text goes to MKDMANAGEFIRM_DOCTYPE, so an unmatched name still
                            // keeps its text.
                            mUkRow["CONTRAGENTDOC_ID"] = set.GetValue("CONTRAGENTDOC", "CONTRAGENTDOC_ID", new object[] { "CONTRAGENTDOC_NAME", mUkVal });
                            mUkRow["MKDMANAGEFIRM_DOCTYPE"] = mUkVal;
                            // The remaining eight cells fill the management contract fields in
                            // column order; dates are stored as read.
                            mUkRow["MKDMANAGEFIRM_DATEMANAGESTART"] = structure.Next();
                            mUkRow["MKDMANAGEFIRM_DATEMANAGEEND"] = structure.Next();
                            mUkRow["MKDMANAGEFIRM_JOBS"] = structure.Next();
                            mUkRow["MKDMANAGEFIRM_RESPONSIBILITY"] = structure.Next();
                            mUkRow["MKDMANAGEFIRM_NOTICE"] = structure.Next();
                            mUkRow["MKDMANAGEFIRM_TERMSRESOURCESTSZ"] = structure.Next();
                            mUkRow["MKDMANAGEFIRM_COSTSERVICE"] = structure.Next();
                            mUkRow["MKDMANAGEFIRM_RESOURCESTSZZSK"] = structure.Next();
                            #endregion
                        }
                        else if (sheetName.IsContains("фин"))
                        {
                            #region "ФСИ"
                            // The cursor goes back to the address column, so the first Next below
                            // reads the cell right after the address. The "осн" layout, by
                            // contrast, starts its data at column 2 via Current.
                            structure.ColumnIndex = 1;

                            // ФСИ
                            DBSetExtension.DBRow fsiRow = set.GetRowOrNew("MKDMONTHFIN", new object[] { "MKD_ID", mkdID, "MKDMONTHFIN_MONTH", month });

                            // присваиваем значения полям
                            fsiRow["MKD_ID"] = mkdID;
                            // MKDMONTHFIN is keyed by house and month, so importing another month
                            // adds a row while re-importing the same month overwrites it.
                            fsiRow["MKDMONTHFIN_MONTH"] = month;
                            // Sixteen money fields follow in column order, from management income
                            // to other raised funds.
                            fsiRow["MKDMONTHFIN_INCOMEMANAGE"] = structure.Next();
                            fsiRow["MKDMONTHFIN_INCOMEMANAGECOMMON"] = structure.Next();
                            fsiRow["MKDMONTHFIN_COSTSMANAGE"] = structure.Next();
                            fsiRow["MKDMONTHFIN_DEBTOWNERSTOTAL"] = structure.Next();
                            fsiRow["MKDMONTHFIN_CHARGEDOWNERSTOTAL"] = structure.Next();
                            fsiRow["MKDMONTHFIN_PAIMENTCLAIMCOMPENS"] = structure.Next();
                            fsiRow["MKDMONTHFIN_PAIMENTCLAIMREFUSAL"] = structure.Next();
                            fsiRow["MKDMONTHFIN_PAIMENTCLAIMNOTDEL"] = structure.Next();
                            fsiRow["MKDMONTHFIN_REPAIRWORK"] = structure.Next();
                            fsiRow["MKDMONTHFIN_BEAUTYWORK"] = structure.Next();
                            fsiRow["MKDMONTHFIN_RAISEDFUNDSSUBSID"] = structure.Next();
                            fsiRow["MKDMONTHFIN_RAISEDFUNDCREDITS"] = structure.Next();
                            fsiRow["MKDMONTHFIN_RAISEDFUNDLEASING"] = structure.Next();
                            fsiRow["MKDMONTHFIN_RAISEDFUNDENERGY"] = structure.Next();
                            fsiRow["MKDMONTHFIN_RAISEDFUNDCONTRIB"] = structure.Next();
                            fsiRow["MKDMONTHFIN_RAISEDFUNDOTHERS"] = structure.Next();

                            // КУ
                            object[] serviceIds = { 1, 2, 3, 6, 7, 8 };
                            // srvElemCount starts as the number of values per service. With 5
                            // values for each of 6 services, 30 cells are buffered before any row
                            // is written, because the sheet groups the values by measure rather
                            // than by service.
                            int srvElemCount = 5;
                            object[] srvElemArray = new object[srvElemCount * serviceIds.Length];
                            for (int ii = 0; ii < srvElemArray.Length; ii++)
                            {
                                srvElemArray[ii] = structure.Next();
                            }

                            // After the increment srvElemCount is 6, equal to serviceIds.Length,
                            // and it serves as the stride between measure groups. For jj = 3
                            // (service id 6), the values come from indices 3, 9, 15, 21 and 27.
                            // The largest index used is 5 + 24 = 29, the last buffered cell, so
                            // the service list and this stride must change together.
                            srvElemCount++;
                            for (int jj = 0; jj < serviceIds.Length; jj++)
                            {
                                object currentServiceId = serviceIds[jj];

                                // MKDPUBSERVMONTHINFO is keyed by house, service id and month,
                                // giving one row per combination.
                                DBSetExtension.DBRow monthInfoRow = set.GetRowOrNew(
                                    "MKDPUBSERVMONTHINFO",
                                    new object[] { "MKD_ID", mkdID, "SERVICE_ID", currentServiceId, "MKDPUBSERVMONTHINFO_MONTHCALC", month });

                                // присваиваем значения полям
                                monthInfoRow["MKD_ID"] = mkdID;
                                monthInfoRow["SERVICE_ID"] = currentServiceId;
                                monthInfoRow["MKDPUBSERVMONTHINFO_MONTHCALC"] = month;
                                // srvElemArray[jj] is the first measure group; each later field
                                // adds one more stride.
                                monthInfoRow["MKDPUBSERVMONTHINFO_INCOMESUP"] = srvElemArray[jj];
                                monthInfoRow["MKDPUBSERVMONTHINFO_DUTYEND"] = srvElemArray[jj + srvElemCount];
                                monthInfoRow["MKDPUBSERVMONTHINFO_LEVIED"] = srvElemArray[jj + (srvElemCount * 2)];
                                monthInfoRow["MKDPUBSERVMONTHINFO_SUMSALE"] = srvElemArray[jj + (srvElemCount * 3)];
                                monthInfoRow["MKDPUBSERVMONTHINFO_PAIDHOUSE"] = srvElemArray[jj + (srvElemCount * 4)];
                            }

                            #endregion
                        }
                        else if (sheetName.IsContains("лифт"))
                        {
                            #region "Лифты"
                            // The lift data also starts right after the address, so the column is
                            // reset to 1 before the first Next.
                            structure.ColumnIndex = 1;

                            // удаление лифтов
                            DBSetExtension.DBRowCollection liftdels = set.GetRows("MKDLIFT", new object[] { "MKD_ID", mkdID });
                            // Every existing lift of this house is added to the set and marked
                            // with Delete before the sheet's lifts are created. The import
                            // therefore replaces the list rather than merging, and a house whose
                            // lift cells are all empty keeps none of its earlier lift rows.
                            set.AddRows(liftdels);
                            foreach (DBSetExtension.DBRow dellif in liftdels) dellif.Delete();

                            // количество лифтов - 1 строка
                            for (int ii = 0; ii < 15; ii++ )
                            {
                                // Лифт
                                object elem1 = structure.Next();
                                // Each lift is a block of eight consecutive cells, and a row holds
                                // 15 blocks, 120 cells. All eight are read before the emptiness
                                // check, so skipping a block keeps later blocks aligned.
                                object elem2 = structure.Next();
                                object elem3 = structure.Next();
                                object elem4 = structure.Next();
                                object elem5 = structure.Next();
                                object elem6 = structure.Next();
                                object elem7 = structure.Next();
                                object elem8 = structure.Next();
                                // если пустие елементи, пропускаем
                                if (elem1.IsEmpty() && elem2.IsEmpty() && elem3.IsEmpty() && elem4.IsEmpty() && elem5.IsEmpty() && elem6.IsEmpty() && elem7.IsEmpty() && elem8.IsEmpty()) continue;
                                // нужно чтобі бил нов лифт
                                DBSetExtension.DBRow liftRow = set.NewRow("MKDLIFT", true);
                                // Each non-empty block becomes its own MKDLIFT row linked by
                                // MKD_ID. Because no row is looked up here, the earlier deletion
                                // is what keeps a re-import from duplicating lifts.
                                liftRow["MKD_ID"] = mkdID;
                                liftRow["MKDLIFT_PORCHNUM"] = elem1;
                                liftRow["MKDLIFT_ZAVODNUM"] = elem2;
                                liftRow["MKDLIFT_NOST"] = elem3;
                                liftRow["MKDLIFT_GRUZ"] = elem4;
                                // The commissioning year is stored as read; only the repair year
                                // below goes through parseYear.
                                liftRow["MKDLIFT_YEARIN"] = elem5;
                                object liftYearRepair = elem6;
                                // As in the system blocks, the repair year is stored both as
                                // extracted digits and as raw text.
                                liftRow["MKDLIFT_YEARREM"] = parseYear(liftYearRepair);
                                liftRow["MKDLIFT_YEARREMSTR"] = liftYearRepair;
                                liftRow["MKDLIFT_PLANCHANGEDATE"] = elem7;
                                object liftZav = elem8;
                                if (!liftZav.IsEmpty())
                                {
                                    // Manufacturers are find-or-create by ZAVOD_NAME, and the same
                                    // text is written to both the name and the full name.
                                    DBSetExtension.DBRow liftZavRow = set.GetRowOrNew("ZAVOD", new object[] { "ZAVOD_NAME", liftZav });
                                    liftZavRow["ZAVOD_NAME"] = liftZavRow["ZAVOD_FULLNAME"] = liftZav;
                                    liftRow["ZAVOD_ID"] = liftZavRow["ZAVOD_ID"];
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            // CheckCancel is called once, after every sheet has been visited and just before Save.
            CheckCancel();
            // Save is reached only after all sheets are processed, so every row built above is
            // written in this one call.
            Save();
        }

        /// <summary>
        /// Returns, as a string, the first run of four digits in the value's text. "капремонт 1998"
        /// gives "1998"; "1998-2004" gives "1998"; "12345" gives "1234". Text without four
        /// consecutive digits, such as "98", gives an empty string. The argument must not be null,
        /// since ToString is called on it directly.
        /// </summary>
        private object parseYear(object value)
        {
	        return regexParseYear.Match(value.ToString()).Value;
        }
    }
}
