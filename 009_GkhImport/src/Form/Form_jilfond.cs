/*
 * Reads the Жилфонд spreadsheet and writes firms, houses and per-house utility records into the
 * set inherited from ImportBase, then saves. FillDataBase makes two passes over the rows of sheet
 * index 1, from row 6 up to the first row whose column B equals "Всего:". The first pass creates
 * FIRM rows from five pairs of INN and name columns. The second creates HOME and MKD rows and, for
 * each "да" flag, common-property, public-service and supply-type rows. The firm pass must come
 * first because the service rows look up FIRM_ID by the same name cells. The nested
 * ImportFormStructure holds the XLSReader that FillStructure opens on the source file.
 */
namespace GkhImport.Form
{
    /// <summary>
    /// Импорт формы Жилфонд
    /// </summary>
    class Form_jilfond : ImportBase
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public Form_jilfond()
        {
            // FillDataBase casts importFormStructure back to this nested type with "as"; any other
            // structure would give null there and fail on the xls access.
            this.importFormStructure = new ImportFormStructure();
        }

        /// <summary>
        /// В БД
        /// </summary>
        /// <param name="dbPath">БД</param>
        /// <param name="dbClientLibPath">ClientLib БД</param>
        /// <param name="dbCachePath">Cache БД</param>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // The base call comes before any use of set below.
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);
            
            ImportFormStructure importFormStructure = this.importFormStructure as ImportFormStructure;
            GkhImport.ImportCore.FormatHandler.XLSReader xls = importFormStructure.xls;

            // Every cell read below, in both passes, goes to sheet index 1.
            xls.SheetIndex = 1;
            // Each pair is {INN column, firm name column} for one service block: heating (AR/AT),
            // electricity (AU/AW), hot water (AX/AZ), cold water (BA/BC) and sewerage (BD/BF). The
            // name columns are the same ones the service sections of the second pass read to find
            // FIRM_ID.
            string[][] columns = new string[][] 
            {
                new string[] { "AR", "AT" },
                new string[] { "AU", "AW" },
                new string[] { "AX", "AZ" },
                new string[] { "BA", "BC" },
                new string[] { "BD", "BF" },
            };
            for (int i = 0; i < columns.Length; i++)
            {
                // Cells are addressed as column letters plus row number, so i=0, j=6 reads AR6 as
                // the INN and AT6 as the firm name.
                for (int j = 6; j < xls.RowsCount; j++) //6 - первая строка данных
                {
                    object value = (xls[columns[i][0] + j]);
                    object name = (xls[columns[i][1] + j]);
                    // The total row only ends the scan for the current pair; the outer loop
                    // restarts at row 6 for the next pair, so the footer is reached five times.
                    if ((((GkhImport.ImportCore.DBData.IsEquals((xls["B" + j]), "Всего:"))))) break;
                    // The merged-cell marker is tested in the pair's own name column, so a "-"
                    // skips only that block of the row.
                    if ((((GkhImport.ImportCore.DBData.IsEquals(name, "-")))))
                    {
                        //объеденные ячейки
                    }
                    else
                    {
                        // An empty name cell means the block has no contractor for that house, and
                        // no firm row is made.
                        if ((((GkhImport.ImportCore.DBData.IsEmpty(name)))))
                        {
                            //не подрят
                        }
                        else
                        {
                            // FIRM rows are keyed by name, so a firm named in several rows or
                            // blocks maps to one row, and each later occurrence writes its INN
                            // again.
                            DBSetExtension.DBRow firm = set.GetRowOrNew("FIRM", "FIRM_NAME", name);
                            firm["FIRM_FULLNAME", DBSetExtension.DBRowFieldMode.PriorityWriting] = name;
                            firm["FIRM_NAME", DBSetExtension.DBRowFieldMode.PriorityWriting] = name;
                            firm["FIRM_INN", DBSetExtension.DBRowFieldMode.PriorityWriting] = value;
                        }
                    }
                }
            }
            // The second pass walks the same row range again and builds one house per qualifying
            // row.
            for (int j = 6; j < xls.RowsCount; j++) //6 - первая строка данных
            {
                if ((((GkhImport.ImportCore.DBData.IsEquals((xls["B" + j]), "Всего:")))))
                {
                    break;
                }
                // The address is the settlement (B) and the street address (C) joined by one
                // space: B "Сосновка" and C "ул. Мира, 3" give "Сосновка ул. Мира, 3". The string
                // is also the HOME lookup key.
                string address = string.Format("{0} {1}", (xls["B" + j]), (xls["C" + j]));
                // A row is skipped unless number (A), settlement (B), address (C) and house type
                // (K) are all non-empty.
                if ((((GkhImport.ImportCore.DBData.IsEmpty(xls["A" + j]))))) continue; //№
                if ((((GkhImport.ImportCore.DBData.IsEmpty(xls["B" + j]))))) continue; //Наименование населённого пункта
                if ((((GkhImport.ImportCore.DBData.IsEmpty(xls["C" + j]))))) continue; //Адрес МКД
                if ((((GkhImport.ImportCore.DBData.IsEmpty(xls["K" + j]))))) continue; //Тип дома
                // HOME is keyed by the address string, so repeated addresses reuse one house. MKD
                // is then keyed by that house's HOME_ID.
                DBSetExtension.DBRow kladr = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);
                kladr["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.PriorityWriting] = address;
                DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", kladr["HOME_ID", DBSetExtension.DBRowFieldMode.PriorityWriting]);
                mkd["HOME_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = kladr["HOME_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                mkd["MKD_SHOME", DBSetExtension.DBRowFieldMode.PriorityWriting] = (xls["L" + j]);
                mkd["MKD_YEARCOMMIS", DBSetExtension.DBRowFieldMode.PriorityWriting] = (xls["H" + j]);
                // The J cell goes through g.rel["TYPEWALLS", …], and the result is matched against
                // TYPEWALLS_NAME to get the id.
                mkd["TYPEWALLS_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAME", GkhImport.ImportCore.g.rel["TYPEWALLS", (xls["J" + j])]);
                mkd["MKD_FLOORHOME", DBSetExtension.DBRowFieldMode.PriorityWriting] = (xls["O" + j]);
                mkd["MKD_NUMENTRAN", DBSetExtension.DBRowFieldMode.PriorityWriting] = (xls["N" + j]);
                mkd["MKD_SCELLAR", DBSetExtension.DBRowFieldMode.PriorityWriting] = (xls["AB" + j]);
                // Each of the four counts from Q, R, S and T is written only when DBData.Addition
                // gives a non-empty result, so an empty cell leaves that field unwritten by this
                // row.
                object MKD_NFLATPRI1 = GkhImport.ImportCore.DBData.Addition((xls["Q" + j]));
                if ((((GkhImport.ImportCore.DBData.IsEmpty(MKD_NFLATPRI1))))) { } else { mkd["MKD_NFLATPRI1", DBSetExtension.DBRowFieldMode.PriorityWriting] = MKD_NFLATPRI1; };
                object MKD_NFLATPRI2 = GkhImport.ImportCore.DBData.Addition((xls["R" + j]));
                if ((((GkhImport.ImportCore.DBData.IsEmpty(MKD_NFLATPRI2))))) { } else { mkd["MKD_NFLATPRI2", DBSetExtension.DBRowFieldMode.PriorityWriting] = MKD_NFLATPRI2; };
                object MKD_NFLATPRI3 = GkhImport.ImportCore.DBData.Addition((xls["S" + j]));
                if ((((GkhImport.ImportCore.DBData.IsEmpty(MKD_NFLATPRI3))))) { } else { mkd["MKD_NFLATPRI3", DBSetExtension.DBRowFieldMode.PriorityWriting] = MKD_NFLATPRI3; };
                object MKD_NFLATPRI4 = GkhImport.ImportCore.DBData.Addition((xls["T" + j]));
                if ((((GkhImport.ImportCore.DBData.IsEmpty(MKD_NFLATPRI4))))) { } else { mkd["MKD_NFLATPRI4", DBSetExtension.DBRowFieldMode.PriorityWriting] = MKD_NFLATPRI4; };
                mkd["MKD_SMARCHES", DBSetExtension.DBRowFieldMode.PriorityWriting] = GkhImport.ImportCore.DBData.Addition((xls["W" + j]), (xls["X" + j]));
                mkd["MKD_SLIFENOWP", DBSetExtension.DBRowFieldMode.PriorityWriting] = GkhImport.ImportCore.DBData.Addition((xls["Y" + j]), (xls["Z" + j]));
                // House type K equal to "МКД" by DBData.IsEquals gives 1; any other type gives 0.
                mkd["MKD_ISMKD", DBSetExtension.DBRowFieldMode.PriorityWriting] = ((GkhImport.ImportCore.DBData.IsEquals((xls["K" + j]), "МКД"))) ? 1 : 0;
                mkd["MKD_NUMFLAT", DBSetExtension.DBRowFieldMode.PriorityWriting] = (xls["P" + j]);
                // Each hard-surface category spans three columns (BU–BW, BX–BZ, CA–CC) combined
                // through DBData.Addition, and MKD_AREAHARD then combines the three category
                // results.
                mkd["MKD_AREAHARDTR", DBSetExtension.DBRowFieldMode.PriorityWriting] = GkhImport.ImportCore.DBData.Addition((xls["BU" + j]), (xls["BV" + j]), (xls["BW" + j]));
                mkd["MKD_AREAHARDSI", DBSetExtension.DBRowFieldMode.PriorityWriting] = GkhImport.ImportCore.DBData.Addition((xls["BX" + j]), (xls["BY" + j]), (xls["BZ" + j]));
                mkd["MKD_AREAHARDOT", DBSetExtension.DBRowFieldMode.PriorityWriting] = GkhImport.ImportCore.DBData.Addition((xls["CA" + j]), (xls["CB" + j]), (xls["CC" + j]));
                mkd["MKD_AREAHARD", DBSetExtension.DBRowFieldMode.PriorityWriting] = GkhImport.ImportCore.DBData.Addition(mkd["MKD_AREAHARDTR", DBSetExtension.DBRowFieldMode.PriorityWriting], mkd["MKD_AREAHARDSI", DBSetExtension.DBRowFieldMode.PriorityWriting], mkd["MKD_AREAHARDOT", DBSetExtension.DBRowFieldMode.PriorityWriting]);
                mkd["MKD_AREAGREENO", DBSetExtension.DBRowFieldMode.PriorityWriting] = (xls["CD" + j]);
                mkd["MKD_AREAGREEN", DBSetExtension.DBRowFieldMode.PriorityWriting] = mkd["MKD_AREAGREENO", DBSetExtension.DBRowFieldMode.PriorityWriting];
                // This value is derived from fields just written to the same row, so it must stay
                // after the hard-surface and green-area assignments it reads.
                mkd["MKD_AREAFACTNO", DBSetExtension.DBRowFieldMode.PriorityWriting] = GkhImport.ImportCore.DBData.Addition(mkd["MKD_AREAHARD", DBSetExtension.DBRowFieldMode.PriorityWriting], mkd["MKD_AREAGREEN", DBSetExtension.DBRowFieldMode.PriorityWriting]);

                // Each flag is true only when its cell equals "да". AL drives heating, AM
                // electricity, AO hot water, AP cold water and AQ sewerage.
                bool M_AL = (((GkhImport.ImportCore.DBData.IsEquals((xls["AL" + j]), "да"))));
                bool M_AM = (((GkhImport.ImportCore.DBData.IsEquals((xls["AM" + j]), "да"))));
                bool M_AN = (((GkhImport.ImportCore.DBData.IsEquals((xls["AN" + j]), "да"))));
                bool M_AO = (((GkhImport.ImportCore.DBData.IsEquals((xls["AO" + j]), "да"))));
                bool M_AP = (((GkhImport.ImportCore.DBData.IsEquals((xls["AP" + j]), "да"))));
                bool M_AQ = (((GkhImport.ImportCore.DBData.IsEquals((xls["AQ" + j]), "да"))));

                //многиеДома
                object MMKD_ID = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];

                //ceo
                object PROPERTY_ID11 = set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", GkhImport.ImportCore.g.rel["PROPERTY", "ЦО"]);
                // The heating common-property row and the MKDHEATING row are written for every
                // imported house. Only the heating type and the service row depend on AL.
                object SERVICE_ID11 = set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", "Теплоснабжение");
                DBSetExtension.DBRow mkdcommonproperty00 = set.GetRowOrNew("MKDCOMMONPROPERTY", "MKD_ID", MMKD_ID, "PROPERTY_ID", PROPERTY_ID11);
                mkdcommonproperty00["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID;
                mkdcommonproperty00["PROPERTY_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = PROPERTY_ID11;
                DBSetExtension.DBRow mkdheating00 = set.GetRowOrNew("MKDHEATING", "MKD_ID", MMKD_ID);
                mkdheating00["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID;
                if (M_AL)
                {
                    mkdheating00["MKDHEATINGTYPE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAME", "центральное");
                    DBSetExtension.DBRow mkdpublicservice00 = set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", MMKD_ID, "SERVICE_ID", SERVICE_ID11);
                    mkdpublicservice00["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID;
                    mkdpublicservice00["SERVICE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = SERVICE_ID11;
                    // Each service uses the firm named in its own block's name column, both as
                    // service provider and as resource provider.
                    mkdpublicservice00["FIRM_ID_SERVICE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["AT" + j]));
                    mkdpublicservice00["FIRM_ID_RESOURCE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["AT" + j]));
                }
                else
                {
                    // Without the AL flag the house is recorded with stove heating, and no heating
                    // service row is made.
                    mkdheating00["MKDHEATINGTYPE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAME", "печное");
                }
                //ee
                if (M_AM)
                {
                    // Each optional block repeats the heating pattern keyed by MKD_ID. It writes a
                    // common-property row and a public-service row whose firm comes from the
                    // block's name column (AW here). It also writes a supply row whose type is
                    // looked up by name.
                    object MMKD_ID0 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                    object PROPERTY_ID12 = set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", GkhImport.ImportCore.g.rel["PROPERTY", "ЭЭ"]);
                    object SERVICE_ID12 = set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", "Электроснабжение");
                    DBSetExtension.DBRow mkdcommonproperty01 = set.GetRowOrNew("MKDCOMMONPROPERTY", "MKD_ID", MMKD_ID0, "PROPERTY_ID", PROPERTY_ID12);
                    mkdcommonproperty01["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID0;
                    mkdcommonproperty01["PROPERTY_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = PROPERTY_ID12;
                    DBSetExtension.DBRow mkdpublicservice01 = set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", MMKD_ID0, "SERVICE_ID", SERVICE_ID12);
                    mkdpublicservice01["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID0;
                    mkdpublicservice01["SERVICE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = SERVICE_ID12;
                    mkdpublicservice01["FIRM_ID_SERVICE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["AW" + j]));
                    mkdpublicservice01["FIRM_ID_RESOURCE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["AW" + j]));
                    DBSetExtension.DBRow mkdelectricity00 = set.GetRowOrNew("MKDELECTRICITY", "MKD_ID", MMKD_ID0);
                    mkdelectricity00["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID0;
                    mkdelectricity00["MKDELECTRICITYTYPE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID", "MKDELECTRICITYTYPE_NAME", "центральное");
                }
                //gvs
                if (M_AO)
                {
                    // Hot water takes firm names from AZ, the column paired with INN column AX in
                    // the firm pass.
                    object MMKD_ID1 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                    object PROPERTY_ID13 = set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", GkhImport.ImportCore.g.rel["PROPERTY", "ГВС"]);
                    object SERVICE_ID13 = set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", "Горячее водоснабжение");
                    DBSetExtension.DBRow mkdcommonproperty02 = set.GetRowOrNew("MKDCOMMONPROPERTY", "MKD_ID", MMKD_ID1, "PROPERTY_ID", PROPERTY_ID13);
                    mkdcommonproperty02["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID1;
                    mkdcommonproperty02["PROPERTY_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = PROPERTY_ID13;
                    DBSetExtension.DBRow mkdpublicservice02 = set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", MMKD_ID1, "SERVICE_ID", SERVICE_ID13);
                    mkdpublicservice02["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID1;
                    mkdpublicservice02["SERVICE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = SERVICE_ID13;
                    mkdpublicservice02["FIRM_ID_SERVICE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["AZ" + j]));
                    mkdpublicservice02["FIRM_ID_RESOURCE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["AZ" + j]));
                    DBSetExtension.DBRow mkdhotws00 = set.GetRowOrNew("MKDHOTWS", "MKD_ID", MMKD_ID1);
                    mkdhotws00["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID1;
                    mkdhotws00["MKDHOTWSTYPE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", "MKDHOTWSTYPE_NAME", "центральное");
                }
                //hvs
                if (M_AP)
                {
                    // Cold water takes firm names from BC, paired with INN column BA in the firm
                    // pass.
                    object MMKD_ID2 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                    object PROPERTY_ID14 = set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", GkhImport.ImportCore.g.rel["PROPERTY", "ХВС"]);
                    object SERVICE_ID14 = set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", "Холодное водоснабжение");
                    DBSetExtension.DBRow mkdcommonproperty03 = set.GetRowOrNew("MKDCOMMONPROPERTY", "MKD_ID", MMKD_ID2, "PROPERTY_ID", PROPERTY_ID14);
                    mkdcommonproperty03["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID2;
                    mkdcommonproperty03["PROPERTY_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = PROPERTY_ID14;
                    DBSetExtension.DBRow mkdpublicservice03 = set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", MMKD_ID2, "SERVICE_ID", SERVICE_ID14);
                    mkdpublicservice03["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID2;
                    mkdpublicservice03["SERVICE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = SERVICE_ID14;
                    mkdpublicservice03["FIRM_ID_SERVICE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["BC" + j]));
                    mkdpublicservice03["FIRM_ID_RESOURCE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["BC" + j]));
                    DBSetExtension.DBRow mkdcoldws00 = set.GetRowOrNew("MKDCOLDWS", "MKD_ID", MMKD_ID2);
                    mkdcoldws00["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID2;
                    mkdcoldws00["MKDCOLDWSTYPE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", "MKDCOLDWSTYPE_NAME", "центральное");
                }
                //kanal
                if (M_AQ)
                {
                    // Sewerage takes firm names from BF, paired with INN column BD. Its type name
                    // is the feminine "центральная", so the lookup must match that spelling in
                    // MKDSEVERAGETYPE_NAME.
                    object MMKD_ID3 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                    object PROPERTY_ID15 = set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", GkhImport.ImportCore.g.rel["PROPERTY", "Канал"]);
                    object SERVICE_ID15 = set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", "Водоотведение");
                    DBSetExtension.DBRow mkdcommonproperty04 = set.GetRowOrNew("MKDCOMMONPROPERTY", "MKD_ID", MMKD_ID3, "PROPERTY_ID", PROPERTY_ID15);
                    mkdcommonproperty04["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID3;
                    mkdcommonproperty04["PROPERTY_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = PROPERTY_ID15;
                    DBSetExtension.DBRow mkdpublicservice04 = set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", MMKD_ID3, "SERVICE_ID", SERVICE_ID15);
                    mkdpublicservice04["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID3;
                    mkdpublicservice04["SERVICE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = SERVICE_ID15;
                    mkdpublicservice04["FIRM_ID_SERVICE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["BF" + j]));
                    mkdpublicservice04["FIRM_ID_RESOURCE", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("FIRM", "FIRM_ID", "FIRM_NAME", (xls["BF" + j]));
                    DBSetExtension.DBRow mkdsewerage00 = set.GetRowOrNew("MKDSEVERAGE", "MKD_ID", MMKD_ID3);
                    mkdsewerage00["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MMKD_ID3;
                    mkdsewerage00["MKDSEVERAGETYPE_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", "MKDSEVERAGETYPE_NAME", "центральная");
                }
            }
            // Runs once, after every spreadsheet row of both passes has been processed and just
            // before Save.
            CheckCancel();
            Save();
        }

        /// <summary>
        /// Struct
        /// </summary>
        private class ImportFormStructure : IImportStructure
        {
            /// <summary>
            /// Assigned by FillStructure and read by FillDataBase; it stays null until
            /// FillStructure has run.
            /// </summary>
            internal GkhImport.ImportCore.FormatHandler.XLSReader xls;
            public void FillStructure(string filePath)
            {
                // Opens the whole workbook; the sheet is chosen later through SheetIndex.
                xls = new GkhImport.ImportCore.FormatHandler.XLSReader(filePath);
            }
            /// <summary>
            /// Nothing is released here.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}
