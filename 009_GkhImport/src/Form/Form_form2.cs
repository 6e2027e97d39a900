/*
 * Imports a spreadsheet of apartment buildings into the shared data set: FillDataBase reads the
 * rows that the universal-table structure exposes and writes firms, house series, homes and
 * building records with their engineering subtables. It makes three passes over every sheet and
 * row, because the third pass looks up FIRM_ID and HOMETYPE_ID by name and needs the FIRM and
 * HOMETYPE rows that the first two passes add. Rows are matched by natural keys (firm name, series
 * name, address, HOME_ID, MKD_ID) through GetRowOrNew and RowExists, so re-running the import
 * finds existing rows instead of adding copies. All changes go through the inherited set field,
 * and Save is reached only after every row succeeds; an unknown wall or floor material ends the
 * run with an exception first.
 */
using System;
using System.Data;
using System.Globalization;
using GkhImport.ImportCore;
using GkhImport.FormStructure;
using FirebirdSql.Data.FirebirdClient;


namespace GkhImport.Form
{
    /// <summary>
    /// Importer for one form layout; beyond ImportBase it adds only the table structure chosen in
    /// the constructor and the row mapping in FillDataBase.
    /// </summary>
    class Form_form2 : ImportBase
    {
        /// <summary>
        /// Sets importFormStructure to a Structure_universaltable; FillDataBase casts the field
        /// back to that type, so replacing it with another structure type makes that cast yield
        /// null.
        /// </summary>
        public Form_form2()
        {
            importFormStructure = new Structure_universaltable();
        }

        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // The base call comes first, so whatever it prepares from dbPath and the optional
            // client-library and cache paths is in place before set is read or written below.
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            // With as, a structure of any other type gives null, and the first foreach then throws
            // NullReferenceException.
            Structure_universaltable structure = importFormStructure as Structure_universaltable;

            // First pass: collect every distinct firm name from both the management and the
            // contractor column across all sheets, so the third pass can resolve FIRM_ID by name
            // for either role.
            foreach (Structure_universaltable.DocSheet sheet in structure.Sheets)
            {
                foreach (Structure_universaltable.DocRow row in sheet.Rows)
                {
                    // Convert.ToString turns a DBNull cell into an empty string, which the
                    // IsNullOrEmpty check below skips, so blank firm cells add no FIRM row.
                    string[] firmNames = new string[]
                    {
                    Convert.ToString(row["Управляющая компания"]),
                    Convert.ToString(row["Подрядная организация"])
                    };

                    foreach (string firmName in firmNames)
                    {
                        if (string.IsNullOrEmpty(firmName)) continue;
                        // The existence check keeps one FIRM row per name: a firm repeated over
                        // many rows, or named in both columns of one row, is added once.
                        if (!set.RowExists("FIRM"
                            , "FIRM_NAME", firmName))
                        {
                            DBSetExtension.DBRow dbRowFirm = set.NewRow("FIRM", true);
                            dbRowFirm["FIRM_NAME", DBSetExtension.DBRowFieldMode.DBValue] = firmName;
                        }
                    }
                }
            }

            // Second pass: add one HOMETYPE row per distinct series name, checked the same way as
            // firms.
            foreach (Structure_universaltable.DocSheet sheet in structure.Sheets)
            {
                foreach (Structure_universaltable.DocRow row in sheet.Rows)
                {
                    object hometypeName = row["Серия"];
                    // Only DBNull is skipped here; an empty string would still be stored as a
                    // series name.
                    if (hometypeName == DBNull.Value) continue;

                    if (!set.RowExists("HOMETYPE", "HOMETYPE_NAME", hometypeName))
                    {
                        DBSetExtension.DBRow dbRowHomeType = set.NewRow("HOMETYPE", true);
                        dbRowHomeType["HOMETYPE_NAME", DBSetExtension.DBRowFieldMode.DBValue] = hometypeName;
                    }
                }
            }

            // Third pass: one building per spreadsheet row, matched by its composed address.
            foreach (Structure_universaltable.DocSheet sheet in structure.Sheets)
            {
                foreach (Structure_universaltable.DocRow row in sheet.Rows)
                {
                    // The address is built from town, street type, street and house number; a
                    // DBNull cell formats as an empty string, so the spacing stays. With house
                    // number 12 and building 2 the text ends in "д. 12-2".
                    string homeAddress = string.Format("г. {0}, {1} {2} д. {3}",
                        row["Нас.пункт"],
                        row["Тип улицы"],
                        row["Улица"],
                        row["№ дома"]);

                    // Only a DBNull building cell is left out; an empty string would still append
                    // a bare hyphen. Because the address is the lookup key, any change to this
                    // format makes later imports miss earlier HOME rows and create new ones.
                    if (row["Корпус"] != DBNull.Value)
                        homeAddress += "-" + row["Корпус"];

                    // HOME is matched by the address text, so two spreadsheet rows with the same
                    // address, even on different sheets, write to one home and one building, and
                    // the later row's values overwrite the earlier ones.
                    DBSetExtension.DBRow dbRowHome = set.GetRowOrNew("HOME"
                        , "HOME_ADDRESS", homeAddress);

                    // Writing the address fills a newly created row and leaves a found one
                    // unchanged, since it equals the key.
                    dbRowHome["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.DBValue] = homeAddress;

                    // The MKD row is found by the HOME_ID just read from the home row, so the HOME
                    // row must be obtained first.
                    DBSetExtension.DBRow dbRowMKD = set.GetRowOrNew("MKD", "HOME_ID", dbRowHome["HOME_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKD["HOME_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowHome["HOME_ID", DBSetExtension.DBRowFieldMode.DBValue];

                    // A management link is added only when the building has none; on re-import an
                    // existing MKDMANAGEFIRM row keeps its firm even if the spreadsheet names
                    // another.
                    if (!set.RowExists("MKDMANAGEFIRM", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]))
                    {
                        DBSetExtension.DBRow dbRowMKDFirm = set.NewRow("MKDMANAGEFIRM", true);
                        dbRowMKDFirm["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];
                        // FIRM_ID comes from a name lookup that depends on the first pass having
                        // added this firm.
                        dbRowMKDFirm["FIRM_ID", DBSetExtension.DBRowFieldMode.DBValue] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", row["Управляющая компания"]);
                    }

                    // The service-firm link is keyed by MKD_ID and FIRM_ID, so a re-import of the row
                    // finds the existing MKDSERVICEFIRM row; links of other firms stay.
                    DBSetExtension.DBRow dbRowServiceFirm = set.GetRowOrNew("MKDSERVICEFIRM", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue], "FIRM_ID", set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", row["Подрядная организация"]));
                    // Both key fields are written so that a newly created link row carries them;
                    // the firm lookup is repeated here rather than reused.
                    dbRowServiceFirm["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];
                    dbRowServiceFirm["FIRM_ID", DBSetExtension.DBRowFieldMode.DBValue] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", row["Подрядная организация"]);

                    dbRowMKD["MKD_AREANUMINV", DBSetExtension.DBRowFieldMode.DBValue] = row["Инвентарный номер техпаспорта"];

                    // HOMETYPE_ID is set only when a series row exists for the cell, so otherwise
                    // the field keeps its earlier value.
                    if (set.RowExists("HOMETYPE", "HOMETYPE_NAME", row["Серия"]))
                        dbRowMKD["HOMETYPE_ID", DBSetExtension.DBRowFieldMode.DBValue] = set.GetValue("HOMETYPE", "HOMETYPE_ID", "HOMETYPE_NAME", row["Серия"]);

                    if (!DBData.IsEmpty(row["Год постройки"]))
                    {
                        string s = Convert.ToString(row["Год постройки"]);
                        // Accepted forms are a date with time, a date, or a bare year; a null
                        // provider means the current culture. "01.09.1962" and "1962" both store
                        // 1962, and any other text throws FormatException and stops the import.
                        DateTime yearcommis = DateTime.ParseExact(s, new string[] { "dd.MM.yyyy H:mm:ss", "dd.MM.yyyy", "yyyy" }, null, DateTimeStyles.None);
                        int yearcommisint = yearcommis.Year;
                        dbRowMKD["MKD_YEARCOMMIS", DBSetExtension.DBRowFieldMode.DBValue] = yearcommisint;
                    }

                    // These building figures are copied straight from the cells with no conversion
                    // here.
                    dbRowMKD["MKD_IZNOS", DBSetExtension.DBRowFieldMode.DBValue] = row["Процент износа"];
                    dbRowMKD["MKD_FLOORHOME", DBSetExtension.DBRowFieldMode.DBValue] = row["Этажность"];
                    dbRowMKD["MKD_NUMENTRAN", DBSetExtension.DBRowFieldMode.DBValue] = row["Кол-во подъездов"];
                    dbRowMKD["MKD_LIFTCOUNT", DBSetExtension.DBRowFieldMode.DBValue] = row["Кол-во лифтов"];

                    if (!DBData.IsEmpty(row["Кол-во мусоропроводов"]))
                    {
                       // A chute row is fetched or created only when the count is filled; a blank
                       // count creates nothing and leaves an existing MKDCHUTE row untouched.
                       DBSetExtension.DBRow dbRowMKDChute = set.GetRowOrNew("MKDCHUTE", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);
                       dbRowMKDChute["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];
                       dbRowMKDChute["MKDCHUTE_ST", DBSetExtension.DBRowFieldMode.DBValue] = row["Кол-во мусоропроводов"];
                    }
                    
                    dbRowMKD["MKD_CHHEATHOME", DBSetExtension.DBRowFieldMode.DBValue] = row["Тепловая нагрузка"];
                    dbRowMKD["MKD_SHOME", DBSetExtension.DBRowFieldMode.DBValue] = row["Общая площадь дома"];
                    dbRowMKD["MKD_SLIFETOTAL", DBSetExtension.DBRowFieldMode.DBValue] = row["Общая площадь квартир по паспорту"];
                    // The stairwell, corridor, attic, technical-floor, basement and technical-room
                    // areas are stored singly here and also feed the common-area total further
                    // down.
                    dbRowMKD["MKD_SMARCHES", DBSetExtension.DBRowFieldMode.DBValue] = row["Лестичные клетки"];
                    dbRowMKD["MKD_SCORRIDORS", DBSetExtension.DBRowFieldMode.DBValue] = row["Коридоры"];
                    dbRowMKD["MKD_SPENTHOUS", DBSetExtension.DBRowFieldMode.DBValue] = row["Чердак"];
                    dbRowMKD["MKD_STEHNFLOOR", DBSetExtension.DBRowFieldMode.DBValue] = row["Тех этаж"];
                    dbRowMKD["MKD_SCELLAR", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь подвалов"];
                    dbRowMKD["MKD_STEHNOT", DBSetExtension.DBRowFieldMode.DBValue] = row["Тех помещения"];

                    DBSetExtension.DBRow dbRowMKDBasement = set.GetRowOrNew("MKDBASEMENT", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);
                    dbRowMKDBasement["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];
                    // The basement total repeats the value written to MKD_SCELLAR above.
                    dbRowMKDBasement["MKDBASEMENT_STOTAL", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь подвалов"];

                    DBSetExtension.DBRow dbRowMKDComAreas = set.GetRowOrNew("MKDCOMMONAREAS", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);
                    dbRowMKDComAreas["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];
                    // The common-area total is built by DBData.Addition over fifteen area columns,
                    // including some, such as "Тамбуры" and "Цоколь", that have no field of their
                    // own.
                    dbRowMKDComAreas["MKDCOMMONAREAS_STOTAL", DBSetExtension.DBRowFieldMode.DBValue] = DBData.Addition(row["Лестичные клетки"], row["Коридоры"], row["Тамбуры"],
                        row["Вестибюль"], row["Колясочная"], row["Щитовая"], row["Мусоропровод"],
                        row["Лифт"], row["Лифтерная"], row["Чердак"], row["Тех этаж"],
                        row["Цоколь"], row["Площадь подвалов"], row["Прочие помещения"],
                        row["Тех помещения"]);

                    dbRowMKD["MKD_SUNLIFETOTAL", DBSetExtension.DBRowFieldMode.DBValue] = row["Общая площадь нежилых помещений"];
                    dbRowMKD["MKD_SLIFEPRIV", DBSetExtension.DBRowFieldMode.DBValue] = row["В т.ч. приватизированная"];
                    dbRowMKD["MKD_SHOSTELLIF", DBSetExtension.DBRowFieldMode.DBValue] = row["Жилая площадь"];
                    dbRowMKD["MKD_NUMACCOUNT", DBSetExtension.DBRowFieldMode.DBValue] = row["Кол-во лицевых счетов"];
                    dbRowMKD["MKD_NUMPEOPLE", DBSetExtension.DBRowFieldMode.DBValue] = row["Кол-во прожи-вающих"];
                    // These five flat counts are written with DBRowFieldMode.Value, unlike the
                    // DBValue mode used for the other fields.
                    dbRowMKD["MKD_NUMFLAT", DBSetExtension.DBRowFieldMode.Value] = row["Кол-во квартир по паспорту"];
                    dbRowMKD["MKD_NFLATPRI1", DBSetExtension.DBRowFieldMode.Value] = row["В т.ч. кол-во приватизированных 1-комн кв."];
                    dbRowMKD["MKD_NFLATPRI2", DBSetExtension.DBRowFieldMode.Value] = row["В т.ч. кол-во приватизированных 2-комн кв."];
                    dbRowMKD["MKD_NFLATPRI3", DBSetExtension.DBRowFieldMode.Value] = row["В т.ч. кол-во приватизированных 3-комн кв."];
                    dbRowMKD["MKD_NFLATPRI4", DBSetExtension.DBRowFieldMode.Value] = row["В т.ч. кол-во приватизированных 4-комн кв."];

                    dbRowMKD["MKD_AREAHOMEUS", DBSetExtension.DBRowFieldMode.DBValue] = row["Уборочная площадь усовершенствованного покрытия"];
                    dbRowMKD["MKD_AREAHARDTR", DBSetExtension.DBRowFieldMode.DBValue] = row["Уборочная площадь проездов"];
                    dbRowMKD["MKD_AREAHARDSI", DBSetExtension.DBRowFieldMode.DBValue] = row["Уборочная площадь тротуаров"];
                    dbRowMKD["MKD_AREAHARDOT", DBSetExtension.DBRowFieldMode.DBValue] = row["Уборочная площадь прочие"];
                    dbRowMKD["MKD_AREAPLATCH", DBSetExtension.DBRowFieldMode.DBValue] = row["Уборочная площадь детских площадок"];
                    dbRowMKD["MKD_AREAPLATSP", DBSetExtension.DBRowFieldMode.DBValue] = row["Уборочная площадь спортивных площадок"];
                    dbRowMKD["MKD_AREAGREEN", DBSetExtension.DBRowFieldMode.DBValue] = row["Уборочная площадь зеленых насаждений"];
                    // The cleaning-area total adds eight columns; "Уборочная площадь грунт" takes
                    // part only in this sum and has no separate field.
                    dbRowMKD["MKD_AREAHOMETO", DBSetExtension.DBRowFieldMode.DBValue] = DBData.Addition(row["Уборочная площадь усовершенствованного покрытия"],
                        row["Уборочная площадь проездов"], row["Уборочная площадь тротуаров"],
                        row["Уборочная площадь прочие"], row["Уборочная площадь детских площадок"],
                        row["Уборочная площадь спортивных площадок"], row["Уборочная площадь грунт"],
                        row["Уборочная площадь зеленых насаждений"]);

                    DBSetExtension.DBRow dbRowMKDDrain = set.GetRowOrNew("MKDDRAIN", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKDDrain["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];
                    dbRowMKDDrain["MKDDRAIN_SSHIVERPITCHED", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь шиферных кровель"];
                    dbRowMKDDrain["MKDDRAIN_SMETALPITCHED", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь металлических кровель"];
                    dbRowMKDDrain["MKDDRAIN_SFLAT", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь мягких кровель"];
                    // The roof total combines the three roof-type areas written just above.
                    dbRowMKDDrain["MKDDRAIN_STOTAL", DBSetExtension.DBRowFieldMode.DBValue] = DBData.Addition(row["Площадь мягких кровель"],
                        row["Площадь шиферных кровель"], row["Площадь металлических кровель"]);

                    object typewalls = row["Материал стен"];

                    // Wall material must be one of four words, each mapped to a TYPEWALLS name in
                    // another grammatical form, such as "Панельное" to "Панельные". The cell is
                    // cast to string, so it must hold text; anything else, a blank cell or an
                    // unlisted word included, ends the import with an exception before Save is
                    // reached.
                    if (DBData.IsEquals((string)typewalls, "Кирпичное"))
                        typewalls = set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAME", "Кирпичные");
                    else if (DBData.IsEquals((string)typewalls, "Панельное"))
                        typewalls = set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAME", "Панельные");
                    else if (DBData.IsEquals((string)typewalls, "Блочное"))
                        typewalls = set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAME", "Блочные");
                    else if (DBData.IsEquals((string)typewalls, "Деревянное"))
                        typewalls = set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAME", "Деревянные");
                    else
                        throw new Exception(typewalls + ": отсутствует такой материал стен");

                    dbRowMKD["TYPEWALLS_ID", DBSetExtension.DBRowFieldMode.DBValue] = typewalls;

                    // Floor material is optional: a blank cell leaves TYPEOVERLAP_ID unchanged,
                    // while a filled one must match a listed variant.
                    if (!DBData.IsEmpty(row["Материал перекрытий"]))
                    {
                        string typeoverlap = Convert.ToString(row["Материал перекрытий"]);
                        object typeoverlapId;

                        // Several spreadsheet variants collapse onto four TYPEOVERLAP names:
                        // "Железобетонные плиты" maps to "железобетонные", "Панельные" to
                        // "Смешанные" and "Деревянные балочные отепленные" to "Деревянные"; an
                        // unlisted value throws.
                        if (DBData.IsEquals(typeoverlap, "железобетонные"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "железобетонные");
                        else if (DBData.IsEquals(typeoverlap, "Деревянные"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "Деревянные");
                        else if (DBData.IsEquals(typeoverlap, "Смешанные"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "Смешанные");
                        else if (DBData.IsEquals(typeoverlap, "Железобетонные плиты"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "железобетонные");
                        else if (DBData.IsEquals(typeoverlap, "Панельные"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "Смешанные");
                        else if (DBData.IsEquals(typeoverlap, "Деревянные"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "Деревянные");
                        else if (DBData.IsEquals(typeoverlap, "Деревянные балочные отепленные"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "Деревянные");
                        else if (DBData.IsEquals(typeoverlap, "Кирпичные"))
                            typeoverlapId = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME", "Кирпичные");
                        else
                            throw new Exception(typeoverlap + ": отсутствует такой материал перекрытий");

                        dbRowMKD["TYPEOVERLAP_ID", DBSetExtension.DBRowFieldMode.DBValue] = typeoverlapId;
                    }

                    dbRowMKD["MKD_SCONSTRUCTION", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь застройки"];

                    // MKDCOLDWS
                    DBSetExtension.DBRow dbRowMKDColdWS = set.GetRowOrNew("MKDCOLDWS", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKDColdWS["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];

                    if (!DBData.IsEmpty(row["Оборудован водопроводом"]))
                    {
                        double cor = Convert.ToDouble(row["Оборудован водопроводом"]);
                        object dbi;

                        if (cor > 0)
                        {
                            dbi = set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", "MKDCOLDWSTYPE_NAMEREFORMA", "централизованное");
                        }
                        else
                        {
                            dbi = set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", "MKDCOLDWSTYPE_NAMEREFORMA", "отсутствует");
                        }

                        dbRowMKDColdWS["MKDCOLDWSTYPE_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbi;
                    }

                    // MKDSEVERAGE
                    DBSetExtension.DBRow dbRowMKDSevarage = set.GetRowOrNew("MKDSEVERAGE", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKDSevarage["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];

                    object sc = null;
                    double coe;

                    // Unlike cold water, sewerage always gets a type: only a filled value above 0
                    // gives "Централизованная", and a blank, zero or negative cell falls through
                    // to "отсутствует".
                    if (!DBData.IsEmpty(row["Оборудован канализацией"]))
                    {
                        coe = Convert.ToDouble(row["Оборудован канализацией"]);

                        if (coe > 0)
                        {
                            sc = set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", "MKDSEVERAGETYPE_NAMEREFORMA", "Централизованная");
                        }
                    }

                    if (sc == null)
                    {
                        sc = set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", "MKDSEVERAGETYPE_NAMEREFORMA", "отсутствует");
                    }

                    dbRowMKDSevarage["MKDSEVERAGETYPE_ID", DBSetExtension.DBRowFieldMode.DBValue] = sc;

                    // MKDHEATING
                    DBSetExtension.DBRow dbRowMKDHeating = set.GetRowOrNew("MKDHEATING", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKDHeating["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];

                    object sz = null;
                    // -1 marks a cell that was not read, so the later check for 0 can tell a
                    // stated zero from a blank.
                    double la = -1;
                    double le = -1;

                    if (!DBData.IsEmpty(row["Оборудован отоплением"]))
                    {
                        la = Convert.ToDouble(row["Оборудован отоплением"]);

                        if (la > 0)
                        {
                            sz = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAMEREFORMA", "центральное");
                        }
                    }

                    // Stoves are consulted only when central heating was not found.
                    if (sz == null)
                    {
                        if (!DBData.IsEmpty(row["Оборудован печами"]))
                        {
                            le = Convert.ToDouble(row["Оборудован печами"]);

                            if (le > 0)
                            {
                                sz = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAMEREFORMA", "печное");
                            }

                        }
                    }

                    // Traced cases: heating 1 gives "центральное"; heating 0 with stoves 2 gives
                    // "печное"; heating 0 with stoves 0 gives "отсутствует"; heating 0 with blank
                    // stoves leaves le at -1 and ends at "нет данных", as does a row with both
                    // cells blank.
                    if (la == 0 && le == 0)
                    {
                        sz = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAMEREFORMA", "отсутствует");
                    }

                    if (sz == null)
                    {
                        sz = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAMEREFORMA", "нет данных");
                    }


                    dbRowMKDHeating["MKDHEATINGTYPE_ID", DBSetExtension.DBRowFieldMode.DBValue] = sz;


                    // MKDGAS
                    DBSetExtension.DBRow dbRowMKDGas = set.GetRowOrNew("MKDGAS", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKDGas["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];

                    object dma = null;

                    double dmx;

                    // Only the central-gas column decides the gas type: above 0 gives
                    // "централизованное", anything else "отсутствует".
                    if (!DBData.IsEmpty(row["В т.ч. центральным газоснабжением"]))
                    {
                        dmx = Convert.ToDouble(row["В т.ч. центральным газоснабжением"]);
                        if (dmx > 0)
                        {
                            dma = set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID", "MKDGASTYPE_NAMEREFORMA", "централизованное");

                        }
                    }

                    if (dma == null)
                    {
                        dma = set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID", "MKDGASTYPE_NAMEREFORMA", "отсутствует");
                    }
                    dbRowMKDGas["MKDGASTYPE_ID", DBSetExtension.DBRowFieldMode.DBValue] = dma;


                    // MKDHOTWS
                    DBSetExtension.DBRow dbRowMKDHotws = set.GetRowOrNew("MKDHOTWS", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKDHotws["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];

                    object dmu = null;

                    double dmy;

                    // Hot water follows the same rule: a filled value above 0 gives
                    // "централизованная", otherwise "отсутствует".
                    if (!DBData.IsEmpty(row["Оборудован горячей водой"]))
                    {
                        dmy = Convert.ToDouble(row["Оборудован горячей водой"]);
                        if (dmy > 0)
                        {
                            dmu = set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", "MKDHOTWSTYPE_NAMEREFORMA", "централизованная");

                        }
                    }

                    if (dmu == null)
                    {
                        dmu = set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", "MKDHOTWSTYPE_NAMEREFORMA", "отсутствует");
                    }
                    dbRowMKDHotws["MKDHOTWSTYPE_ID", DBSetExtension.DBRowFieldMode.DBValue] = dmu;



                    // MKDELECTRICITY
                    DBSetExtension.DBRow dbRowMKDElectricity = set.GetRowOrNew("MKDELECTRICITY", "MKD_ID", dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue]);

                    dbRowMKDElectricity["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue] = dbRowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.DBValue];

                    object dnb;

                    // The electricity type is always "централизованное", whatever the row holds.
                    dnb = set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID", "MKDELECTRICITYTYPE_NAMEREFORMA", "централизованное");

                    dbRowMKDElectricity["MKDELECTRICITYTYPE_ID", DBSetExtension.DBRowFieldMode.DBValue] = dnb;

                    dbRowMKD["MKD_AREAFACT", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь земельного участка общая"];
                    dbRowMKD["MKD_SLIFENOPP", DBSetExtension.DBRowFieldMode.DBValue] = row["Площадь пристройки"];

                    // Both parts start empty, so a blank cell adds nothing to the joined text.
                    string dld = string.Empty;
                    string dle = string.Empty;

                    if (!DBData.IsEmpty(row["Благоустройство"]))
                        dld = Convert.ToString(row["Благоустройство"]);

                    if (!DBData.IsEmpty(row["Ветхость"]))
                        dle = Convert.ToString(row["Ветхость"]);


                    // Trim drops the separating space when one part is missing: "A" with a blank
                    // gives "A", and two blanks store an empty string.
                    dbRowMKD["MKD_DESINGFEATURES", DBSetExtension.DBRowFieldMode.DBValue] = (dld + " " + dle).Trim();
                }
            }

            // CheckCancel runs once, after all rows, so this method does not consult it between
            // rows; Save follows only if CheckCancel returns normally.
            CheckCancel();
            Save();
        }
    }
}
