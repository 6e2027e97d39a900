/*
 * Helper methods for the GIS template import form. They turn rows of an NPOI-read Excel sheet into
 * rows of the in-memory data set `@set`, and they log warnings about the Excel sheets that the
 * chosen sections need. GetHome, GetMKDMANAGEFIRM and GetAGREEMENT find or create the parent rows
 * and hand back their identifiers through out parameters. NewOJFRow, AddINSPECTIONBOOK and
 * AddHomeFias then use those identifiers to add child rows. All methods share the data set `@set`,
 * the `ojfScheme` column scheme and the current sheet position of `str.doc`, so sheet selection
 * must happen before any row is read.
 */
using FirebirdSql.Data.FirebirdClient;
using FenveVik.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using FenveVik.Helpers;
using System.Data.SQLite;
using GkhImport.FormSetting;
using GkhImport.DataTranferScheme;
using GkhImport.FormStructure;
using GkhImport.ImportCore;

namespace GkhImport.Form
{
    public partial class Form_gis_template : ImportBase
    {
        /// <summary>
        /// Logs a warning for a sheet whose section is switched on in the settings. Every entry
        /// uses sheet.SectionName as its key, so the dictionary holds at most one entry and at most
        /// one warning is written per call. For example, with Payments on and section "Начисления",
        /// one warning names that section and sheet.SheetName.
        /// </summary>
        void SettingLogInfo(Setting_gis_template setting, SheetDescription sheet)
        {
            // {0} takes the section name and {1} takes the sheet name from the dictionary entry.
            string message = "Для выгрузки раздела \"{0}\", в Excel необходимо наличие листа(-ов) \"{1}\"";

            // Because each match writes to the same key, several matching flags still give a
            // single warning.
            Dictionary<string, string> res = new Dictionary<string, string>();
            if (setting.DU.Contracts && sheet.SectionName == "Договора управления") res[sheet.SectionName] = sheet.SheetName;
            if (setting.DU.ReportContract && sheet.SectionName == "Отчёт о выполнении ДУ") res[sheet.SectionName] = sheet.SheetName;
            if (setting.DU.PaymentContract && sheet.SectionName == "Информация о размере платы за жилое помещение ДУ") res[sheet.SectionName] = sheet.SheetName;
            if (setting.NsiContractObject && sheet.SectionName == "Услуги ОЖФ") res[sheet.SectionName] = sheet.SheetName;
            if (setting.Payments && sheet.SectionName == "Начисления") res[sheet.SectionName] = sheet.SheetName;
            if (setting.DR && sheet.SectionName == "Договор ресурсоснабжения") res[sheet.SectionName] = sheet.SheetName;
            if (setting.AgreementWork && sheet.SectionName == "ДОУ") res[sheet.SectionName] = sheet.SheetName;
            if (setting.HouseManagment && sheet.SectionName == "Перечни работ и услуг") res[sheet.SectionName] = sheet.SheetName;
            if (setting.Protocols && sheet.SectionName == "Протоколы") res[sheet.SectionName] = sheet.SheetName;
            if (setting.CustomNsi && sheet.SectionName == "Справочники организации") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJF.Houses && sheet.SectionName == "ОЖФ") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJF.Porches && sheet.SectionName == "Подъезды") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJF.Apartment && sheet.SectionName == "Помещения") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJF.Information && sheet.SectionName == "Описания ОЖФ") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJF.ConstructiveElement && sheet.SectionName == "Конструктивные элементы") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJF.InNouseNetwork && sheet.SectionName == "Внутридомовые сети") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJF.Lift && sheet.SectionName == "Лифты") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsELEVEN && sheet.SectionName == "Внутриквартирный осмотр") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsNINE && sheet.SectionName == "Осмотр вентканалов и дымоходов") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsEIGHT && sheet.SectionName == "Осмотр инженерных сетей") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsTWO && sheet.SectionName == "Осмотр крыши с жесткой кровлей") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsONE && sheet.SectionName == "Осмотр крыши с мягкой кровлей") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsTHREE && sheet.SectionName == "Осмотр мест общего пользования и подвальных помещений") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsTWELVE && sheet.SectionName == "Осмотр мусоропровода") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsFIVE && sheet.SectionName == "Осмотр наружных каменных конструкций кирпичного дома") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsFOUR && sheet.SectionName == "Осмотр наружных каменных конструкций крупнопанельного дома") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsSIX && sheet.SectionName == "Осмотр наружных конструкций деревянного дома") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsTEN && sheet.SectionName == "Осмотр печей") res[sheet.SectionName] = sheet.SheetName;
            if (setting.OJFTechState.InspectionsSEVEN && sheet.SectionName == "Осмотр электрических сетей") res[sheet.SectionName] = sheet.SheetName;
            if (setting.Accounts && sheet.SectionName == "Лицевые счета") res[sheet.SectionName] = sheet.SheetName;
            if (setting.Accounts && sheet.SectionName == "Основания ЛС") res[sheet.SectionName] = sheet.SheetName;
            if (setting.WorkEstimation && sheet.SectionName == "Оценка качества") res[sheet.SectionName] = sheet.SheetName;
            if (setting.MeteringDevices && sheet.SectionName == "Приборы учета") res[sheet.SectionName] = sheet.SheetName;
            if (setting.MeterReadings) res[sheet.SectionName] = sheet.SheetName;

            if (setting.AgreementRent && sheet.SectionName == "ДОИ") res[sheet.SectionName] = sheet.SheetName;
            if (setting.AgreementRentPayment && sheet.SectionName == "ДОИ, ДОИ Оплаты") res[sheet.SectionName] = sheet.SheetName;
            if (setting.AcquringNotificationsAcknowledge && sheet.SectionName == "Оплаты и Квитирования") res[sheet.SectionName] = sheet.SheetName;
            if (setting.VAQOCRAS.VolumeAndQuality && sheet.SectionName == "Объем и качество коммунальных услуг") res[sheet.SectionName] = sheet.SheetName;
            if (setting.VAQOCRAS.PeriodBreaks && sheet.SectionName == "Периоды перерыва коммунальных услуг") res[sheet.SectionName] = sheet.SheetName;
            if (setting.VAQOCRAS.CustomerAppeals && sheet.SectionName == "Обращения потребителей") res[sheet.SectionName] = sheet.SheetName;
            if (setting.HoaMember && sheet.SectionName == "Собственники и члены ТСЖ, кооператива") res[sheet.SectionName] = sheet.SheetName;
            if (setting.InsuranceProducts && sheet.SectionName == "Страховые продукты") res[sheet.SectionName] = sheet.SheetName;

            // Does nothing when no flag matched the section.
            foreach (KeyValuePair<string, string> item in res)
            {
                OnLog(String.Format(message, item.Key, item.Value), LogLevel.Warning);
            }
        }

        /// <summary>
        /// Adds one MKDSPECIFIED row for each scheme column of the current sheet, using the
        /// column's code base as the lookup code. Variable columns expand into numbered Excel
        /// names. For example, prefix "P", base "C" and MaxColumnCount 3 give "P_C_1", "P_C_2" and
        /// "P_C_3", which all map to code "C". Fixed columns give a single name, "P_C".
        /// </summary>
        void NewOJFRow(ref Structure_excelSequenceNPOI str, object MKD_ID, string type)
        {
            // The column list depends on str.doc.SheetName, so the right sheet must already be
            // selected.
            List<ColumnDescription> columns = ojfScheme.GetColumnList(str.doc.SheetName);
            foreach (ColumnDescription column in columns)
            {
                if (column.ColumnType == ColumnDescriptionType.ValueToColumnVar)
                {
                    // The loop counts from 1 to MaxColumnCount inclusive, so with MaxColumnCount 0
                    // nothing is produced.
                    for (int i = 1; i <= column.MaxColumnCount; i++)
                        NewOJFRow<string>(ref str, MKD_ID,
                                String.Format("{0}_{1}_{2}", column.ExcelColNamePrefix, column.ColCodeBase, i),
                                column.ColCodeBase, type);
                }
                else if (column.ColumnType == ColumnDescriptionType.ValueToColumnFix)
                    NewOJFRow<string>(ref str, MKD_ID, column.ExcelColNamePrefix + "_" + column.ColCodeBase, column.ColCodeBase, type);
            }
        }
        /// <summary>
        /// Used when the Excel column name is also the scheme code.
        /// </summary>
        void NewOJFRow<T>(ref Structure_excelSequenceNPOI str, object MKD_ID, string Value, string type)
        {
            NewOJFRow<T>(ref str, MKD_ID, Value, Value, type);
        }
        /// <summary>
        /// Reads the cell named Value, typed as T, and writes it as an MKDSPECIFIED row for the
        /// scheme column found by Code. The row stores the column's ColCodeBase, not Code itself.
        /// If no column has that code, nothing is written. An empty (null) cell also writes
        /// nothing.
        /// </summary>
        void NewOJFRow<T>(ref Structure_excelSequenceNPOI str, object MKD_ID, string Value, string Code, string type)
        {
            ColumnDescription column = ojfScheme.GetColumnByCode(Code);
            if (column == null) return;
            string Code_base = column.ColCodeBase;

            // Value picks the Excel column to read; Code only picks the scheme entry.
            T info = str.TryGetValueByName<T>(Value);


            DBSetExtension.DBRow r;
            // A "%" in FormatString marks a percentage column. Numeric values there are normalised
            // before they are stored.
            if (column != null && column.FormatString.Contains("%"))
            {
                double doubleVal;
                // The value counts as numeric if it already has a numeric type or if its text
                // parses as a double. Anything else falls through and is stored unchanged by the
                // branch below.
                if (info != null && (info is double || info is decimal || info is float || double.TryParse(Convert.ToString(info), out doubleVal)))
                {
                    // Fractions are turned into percents. For example, 0.35 becomes 35, while 45
                    // stays 45. Zero stays zero, and any value under 1, negatives included, is
                    // multiplied by 100.
                    doubleVal = Convert.ToDouble(info);

                    ///Справочник «Состав сведений об объектах жилищного фонда, представленных в виде файла структурированных данных»
                    ///Характеристика общего имущества собственников помещений многоквартирного дома по виду «Доля площади МОП» для кода 138
                    ///должна соответствовать формату вещественного числа с ограничением длины, целых 3, нецелых 2
                    if (doubleVal < 1) doubleVal = doubleVal * 100;
                    r = @set.NewRow("MKDSPECIFIED",
                    "MKD_ID", MKD_ID,
                    "MKDSPECIFIED_CODE", Code_base,
                    "MKDSPECIFIED_VALUE", doubleVal,
                    "MKDSPECIFIED_TYPE", type);
                    // Returning here stops the general branch below from adding a second row for
                    // the same value.
                    return;
                }
            }
            // Non-percentage values, and percentage cells that are not numeric, are stored as
            // read.
            if (info != null)
                r = @set.NewRow("MKDSPECIFIED",
                    "MKD_ID", MKD_ID,
                    "MKDSPECIFIED_CODE", Code_base,
                    "MKDSPECIFIED_VALUE", info,
                    "MKDSPECIFIED_TYPE", type);
        }

        /// <summary>
        /// Finds or creates the MKDMANAGEFIRM row keyed by whichever of GUID and GIS document
        /// number the sheet row has. If both are empty, no lookup is made and both outputs are
        /// null, so callers must check for null.
        /// </summary>
        void GetMKDMANAGEFIRM(ref Structure_excelSequenceNPOI str, out object MKDMANAGEFIRM_ID, out DBSetExtension.DBRow rowMKDMANAGEFIRM)
        {
            string guid = str.TryGetValueByName<string>("MKDMANAGEFIRM_GUID");
            string numDoc = str.TryGetValueByName<string>("MKDMANAGEFIRM_NUMDOCGIS");

            // Holds alternating field-name and value pairs, which is the argument shape
            // GetRowOrNew takes. Only non-empty keys are added, so an empty cell does not take
            // part in the match.
            List<object> dd = new List<object>();
            if (!string.IsNullOrEmpty(guid)) { dd.Add("MKDMANAGEFIRM_GUID"); dd.Add(guid); }
            if (!string.IsNullOrEmpty(numDoc)) { dd.Add("MKDMANAGEFIRM_NUMDOCGIS"); dd.Add(numDoc); }

            if (dd.Count > 0)
            {
                rowMKDMANAGEFIRM = @set.GetRowOrNew("MKDMANAGEFIRM",
                    dd.ToArray());
                // The ISNUMUNIC cell is read with the allowed answers "Да" and "Нет" passed in.
                rowMKDMANAGEFIRM["MKDMANAGEFIRM_ISNUMUNIC", DBSetExtension.DBRowFieldMode.XML] = str.TryGetValueByName<string>("MKDMANAGEFIRM_ISNUMUNIC", true, new List<string> { "Да", "Нет" });
                // The ID is read only after the row exists, so a newly created row gives its new
                // ID.
                MKDMANAGEFIRM_ID = rowMKDMANAGEFIRM["MKDMANAGEFIRM_ID", DBSetExtension.DBRowFieldMode.XML];
            }
            else
            {
                rowMKDMANAGEFIRM = null;
                MKDMANAGEFIRM_ID = null;
            }
        }


        /// <summary>
        /// Finds or creates the AGREEMENT row matched on type, number, GUID and uniqueness flag.
        /// Unlike GetMKDMANAGEFIRM, empty cells are passed as they are and do not skip the lookup.
        /// </summary>
        void GetAGREEMENT(ref Structure_excelSequenceNPOI str, out object AGREEMENT_ID, out DBSetExtension.DBRow rowAGREEMENT)
        {
            string guid = str.TryGetValueByName<string>("AGREEMENT_GUID");
            string sNum = str.TryGetValueByName<string>("AGREEMENT_NUMBER");
            string type = str.TryGetValueByName<string>("AGREEMENT_TYPE");
            string isNumUnic = str.TryGetValueByName<string>("AGREEMENT_ISNUMUNIC");

            rowAGREEMENT = @set.GetRowOrNew("AGREEMENT",
                "AGREEMENT_TYPE", type,
                "AGREEMENT_NUMBER", sNum,
                "AGREEMENT_GUID", guid,
                "AGREEMENT_ISNUMUNIC", isNumUnic);
            // If GetRowOrNew gives back no row, the caller gets null for both the row and the ID.
            if (rowAGREEMENT == null)
            {
                rowAGREEMENT = null;
                AGREEMENT_ID = null;
            }
            else
                AGREEMENT_ID = rowAGREEMENT["AGREEMENT_ID", DBSetExtension.DBRowFieldMode.XML];
        }

        /// <summary>
        /// Finds or creates the HOME row by its FIAS identifier, then the MKD row that belongs to
        /// that HOME. It returns the MKD row and its ID.
        /// </summary>
        void GetHome(ref Structure_excelSequenceNPOI str, out object MKD_ID, out DBSetExtension.DBRow rowMKD)
        {


            ///Fias адрес
            object FIAS = str.TryGetValueByName<string>("HOME_FIAS");
            // The HOME row must exist before the MKD lookup, because the MKD row is matched on
            // HOME_ID taken from it.
            DBSetExtension.DBRow rHOME = @set.GetRowOrNew("HOME", //Дом
                    "HOME_FIAS", FIAS); //Идентфикатор ФИАС

            rowMKD = @set.GetRowOrNew("MKD", //МКД
                     "HOME_ID", rHOME["HOME_ID", DBSetExtension.DBRowFieldMode.XML]);
            MKD_ID = rowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.XML];

            // The address is written on every call, so the latest sheet row's address replaces any
            // earlier one for the same FIAS.
            rHOME["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.XML] = str.TryGetValueByName<string>("HOME_ADDRESS"); //Адрес дома
        }

        /// <summary>
        /// Makes sure a HOME row exists for the FIAS value and keeps its address. Convert.ToString
        /// turns a null address into an empty string.
        /// </summary>
        void AddHomeFias(object FIAS, object ADDRESS = null)
        {

            String fias = Convert.ToString(FIAS);
            String address = Convert.ToString(ADDRESS);

            DBSetExtension.DBRow rHOME = @set.GetRowOrNew("HOME", //Дом
                    "HOME_FIAS", fias); //Идентфикатор ФИАС
            // An empty new address never overwrites an existing one. If both are empty, the field
            // is set to an empty string. Otherwise a non-empty new address replaces the stored
            // one.
            if (String.IsNullOrEmpty(rHOME["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.XML].ToString()) && String.IsNullOrEmpty(address))
                rHOME["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.XML] = "";
            else if (!String.IsNullOrEmpty(address))
                rHOME["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.XML] = address;
        }

        /// <summary>
        /// Adds one INSPECTIONBOOK row for the house of rowMKD, with child INFOINSPECTIONDEFECTS
        /// rows for the defect codes in elementList that have data on the current sheet row.
        /// </summary>
        void AddINSPECTIONBOOK(ref Structure_excelSequenceNPOI str, DBSetExtension.DBRow rowMKD, string element, List<string> elementList)
        {
            // A new row is always created here, with no lookup, so calling this twice for the same
            // sheet row gives two inspection records.
            DBSetExtension.DBRow rowINSPECTIONBOOK = @set.NewRow("INSPECTIONBOOK", true);
            // The inspection is linked to the house through the HOME_ID stored on the MKD row, not
            // through MKD_ID.
            rowINSPECTIONBOOK["HOME_ID", DBSetExtension.DBRowFieldMode.XML] = rowMKD["HOME_ID", DBSetExtension.DBRowFieldMode.XML];
            rowINSPECTIONBOOK["INSPECTIONBOOK_ELEMENT", DBSetExtension.DBRowFieldMode.XML] = element;

            // Only the inspection date is read with isDateTime set; the new date is read with the
            // default options.
            rowINSPECTIONBOOK["INSPECTIONBOOK_DATE", DBSetExtension.DBRowFieldMode.XML] = str.TryGetValueByName<DateTime?>("INSPECTIONBOOK_DATE", isDateTime: true); //     Дата проверки
            rowINSPECTIONBOOK["INSPECTIONBOOK_NEWDATE", DBSetExtension.DBRowFieldMode.XML] = str.TryGetValueByName<DateTime?>("INSPECTIONBOOK_NEWDATE"); //     Новая дата
            rowINSPECTIONBOOK["INSPECTIONBOOK_STATUS", DBSetExtension.DBRowFieldMode.XML] = str.TryGetValueByName<string>("INSPECTIONBOOK_STATUS"); //     Статус
            rowINSPECTIONBOOK["INSPECTIONBOOK_ANNULREASON", DBSetExtension.DBRowFieldMode.XML] = str.TryGetValueByName<string>("INSPECTIONBOOK_ANNULREASON"); //     Причина аннулирования

            // Each code el is used as the suffix of the column names. For example, code "X" reads
            // INFOINSPECTIONDEFECTS_QUANTITY_X and INFOINSPECTIONDEFECTS_NOTE_X.
            foreach (string el in elementList)
            {
                object elNull = str.TryGetValueByName<int?>("INFOINSPECTIONDEFECTS_QUANTITY_" + el); //     Количество дефектов (в штуках)                       
                object elNote = str.TryGetValueByName<string>("INFOINSPECTIONDEFECTS_NOTE_" + el); //     Дополнительное описание обнаруженного дефекта           

                // A code whose quantity and note are both empty adds no defect row.
                if (elNote == null && elNull == null) continue;

                DBSetExtension.DBRow rowINFOINSPECTIONDEFECTS = @set.NewRow("INFOINSPECTIONDEFECTS", true);
                // Each defect row links back to the inspection row created above, which is why
                // that row is created first.
                rowINFOINSPECTIONDEFECTS["INSPECTIONBOOK_ID", DBSetExtension.DBRowFieldMode.XML] = rowINSPECTIONBOOK["INSPECTIONBOOK_ID", DBSetExtension.DBRowFieldMode.XML];
                rowINFOINSPECTIONDEFECTS["INFOINSPECTIONDEFECTS_QUANTITY", DBSetExtension.DBRowFieldMode.XML] = elNull; //     Количество дефектов (в штуках)                       
                rowINFOINSPECTIONDEFECTS["INFOINSPECTIONDEFECTS_NOTE", DBSetExtension.DBRowFieldMode.XML] = elNote; //     Дополнительное описание обнаруженного дефекта           
                rowINFOINSPECTIONDEFECTS["INFOINSPECTIONDEFECTS_DEFECTS", DBSetExtension.DBRowFieldMode.XML] = el; //     Дефект
            }
        }

        /// <summary>
        /// Lists of defect codes, one per inspection kind. Each getter builds a new list on every
        /// access, so a caller that changes a list does not change what later reads get.
        /// </summary>
        static List<string> TypicalViewItemArrayONE { get { return new List<string> { "71", "61", "64", "63", "254", "62", "258", "262", "261", "80", "72", "65", "955", "54", "79", "256", "60", "1", "68", "75", "257", "73", "260", "77", "936", "935", "742", "259", "58", "74", "56", "78", "69", "57", "66", "255", "76", "59", "67", "70", "55" }; } }
        static List<string> TypicalViewItemArrayTWO { get { return new List<string> { "89", "109", "92", "91", "90", "117", "131", "128", "253", "252", "108", "122", "100", "93", "124", "82", "127", "112", "126", "120", "107", "129", "114", "249", "88", "934", "130", "121", "125", "81", "96", "118", "251", "105", "111", "741", "119", "250", "86", "84", "97", "106", "116", "85", "94", "87", "83", "248", "110" }; } }
        static List<string> TypicalViewItemArrayTHREE { get { return new List<string> { "41", "734", "36", "926", "14", "38", "52", "53", "25", "22", "30", "28", "44", "26", "737", "928", "735", "736", "733", "33", "42", "35", "2", "24", "43", "3", "50", "23", "40", "743", "13", "738", "17", "7", "15", "34", "19", "12", "450", "5", "4", "9", "8", "16", "18", "11", "31", "20", "925", "927", "29", "39", "47", "46", "45", "449", "27", "51", "49", "21", "32", "37", "247" }; } }
        static List<string> TypicalViewItemArrayFOUR { get { return new List<string> { "723", "162", "158", "271", "132", "268", "148", "270", "140", "144", "151", "159", "937", "160", "139", "149", "269", "946", "728", "278", "155", "138", "136", "161", "938", "157", "276", "692", "146", "153", "272", "948", "953", "274", "163", "147", "275", "137", "156", "732", "135", "145", "277", "273", "133", "939", "154", "150", "143", "141" }; } }
        static List<string> TypicalViewItemArrayFIVE { get { return new List<string> { "722", "309", "305", "317", "279", "295", "316", "291", "298", "306", "940", "307", "296", "315", "726", "947", "729", "324", "302", "283", "308", "941", "304", "322", "693", "293", "300", "318", "949", "952", "320", "310", "294", "280", "321", "284", "303", "451", "731", "282", "945", "323", "319", "281", "942", "740", "301", "297", "290", "288", "289", "311", "299", "312", "313" }; } }
        static List<string> TypicalViewItemArraySIX { get { return new List<string> { "355", "325", "351", "363", "354", "367", "353", "326", "341", "929", "930", "362", "344", "352", "943", "932", "371", "727", "730", "348", "944", "350", "365", "339", "366", "346", "364", "950", "951", "372", "356", "329", "933", "931", "373", "349", "369", "370", "338", "368", "347", "357", "345", "327", "358", "359" }; } }
        static List<string> TypicalViewItemArraySEVEN { get { return new List<string> { "263", "183", "200", "174", "192", "194", "185", "10", "171", "264", "196", "168", "191", "923", "175", "170", "199", "173", "172", "198", "178", "188", "184", "180", "193", "177", "182", "187", "195", "167", "186", "176", "181", "169", "197", "179", "189", "190" }; } }
        static List<string> TypicalViewItemArrayELEVEN { get { return new List<string> { "703", "715", "720", "704", "717", "725", "702", "710", "706", "695", "696", "718", "716", "700", "707", "701", "699", "724", "708", "712", "709", "711", "721", "694", "924", "719", "713", "448", "445", "446", "447", "698", "714" }; } }
        static List<string> TypicalViewItemArrayNINE { get { return new List<string> { "390", "391", "410", "387", "404", "378", "409", "395", "400", "383", "379", "382", "408", "393", "401", "402", "377", "407", "385", "388", "403", "386", "406", "384", "380", "397", "381", "405", "389", "399", "392", "394" }; } }
        static List<string> TypicalViewItemArrayTEN { get { return new List<string> { "425", "424", "435", "436", "442", "441", "444", "414", "437", "417", "416", "418", "411", "422", "443", "427", "432", "438", "420", "433", "423", "412", "419", "430", "429", "413", "428", "421", "415", "434", "439" }; } }
        static List<string> TypicalViewItemArrayEIGHT { get { return new List<string> { "208", "203", "226", "215", "234", "213", "224", "236", "220", "231", "209", "238", "217", "228", "229", "218", "239", "202", "207", "244", "230", "240", "219", "246", "225", "214", "237", "243", "376", "227", "216", "233", "211", "222", "245", "241", "205", "206", "204", "242", "265", "266", "267", "201", "235", "212", "223" }; } }
        static List<string> TypicalViewItemArrayTWELVE { get { return new List<string> { "652", "667", "651", "679", "653", "661", "676", "666", "671", "659", "683", "660", "688", "664", "674", "656", "681", "655", "663", "658", "665", "646", "689", "684", "682", "672", "677", "670", "691", "675", "678", "647", "657", "673", "648", "690", "649", "954", "650", "669", "662" }; } }

        /// <summary>
        /// Finds the template version from the sheet named "info", reading the cell at index (0, 1)
        /// as an integer. If no such sheet exists, including when the workbook has no sheets, it
        /// returns 8.
        /// </summary>
        private int getTemplateVersion(Structure_excelSequenceNPOI str)
        {
            // When the breaking flag is on, execution pauses here in an attached debugger.
            if (g.breaking) Debugger.Break();

            int versionDefault = 8;

            // Setting SheetIndex changes the active sheet. Afterwards the document is left on the
            // "info" sheet, or on the last sheet if none is found, so callers must select their
            // sheet again.
            for (int i = 0; i < str.doc.SheetsCount; i++)
            {
                str.doc.SheetIndex = i;
                if (str.doc.SheetName == "info")
                {
                    // Convert.ToInt32 gives 0 for an empty (null) cell and throws for text that is
                    // not a number.
                    return Convert.ToInt32(str.doc[0, 1]);
                }
            }
            return versionDefault;
        }
    }
}
