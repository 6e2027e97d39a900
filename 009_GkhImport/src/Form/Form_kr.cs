/*
 * Imports the КР form from a universal-table structure. FillDataBase passes the first sheet and
 * document type "КР" to the shared static FillTable_KR_TR_TO, then saves. For each sheet row, that
 * method finds or creates a HOME/MKD pair keyed by address and marks deleted the MKDFINEXCEL rows
 * stored for that house and the row's period. It then writes one value row per non-empty, non-zero
 * cell, each linked to an MKDFINEXCELHEADER row keyed by column header and document type.
 */
namespace GkhImport.Form
{
    /// <summary>
    /// Импорт формы КР
    /// </summary>
    class Form_kr : ImportBase
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public Form_kr()
        {
            // FillDataBase casts back to Structure_universaltable and reads Sheets[0]; another
            // structure type would make that cast null.
            this.importFormStructure = new FormStructure.Structure_universaltable();
        }

        /// <summary>
        /// В БД
        /// </summary>
        /// <param name="dbPath">БД</param>
        /// <param name="dbClientLibPath">ClientLib БД</param>
        /// <param name="dbCachePath">Cache БД</param>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            FormStructure.Structure_universaltable structure = (this.importFormStructure as FormStructure.Structure_universaltable);
            FormStructure.Structure_universaltable.DocSheet sheet = structure.Sheets[0];

            // The document type keeps this form's header rows apart from those of other forms
            // filled by the same method, since headers are keyed by name and type.
            FillTable_KR_TR_TO(set, sheet, "КР");

            Save();
        }

        /// <summary>
        /// Общая функция заполнения для форм KR, TR, TO
        /// </summary>
        /// <param name="set">Сет</param>
        /// <param name="sheet">Лист</param>
        /// <param name="docType">Тип документа</param>
        public static void FillTable_KR_TR_TO(DBSetExtension.DBSet set, FormStructure.Structure_universaltable.DocSheet sheet, string docType)
        {
            foreach (FormStructure.Structure_universaltable.DocRow r in sheet)
            {
                object MKD_ID = null; //Идентификатор МКД
                //HOME
                string _Address = string.Format("{0} {1}, {2}", r["Тип улицы"], r["Улица"], r["Дом"]); //Адрес дома
                DBSetExtension.DBRow _HOME_ROW = set.GetRowOrNew("HOME", "HOME_ADDRESS", _Address); //Дом
                _HOME_ROW["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.PriorityWriting] = _Address;
                //MKD
                DBSetExtension.DBRow _MKD_ROW = set.GetRowOrNew("MKD", "HOME_ID", _HOME_ROW["HOME_ID", DBSetExtension.DBRowFieldMode.PriorityWriting]);
                _MKD_ROW["HOME_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = _HOME_ROW["HOME_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                MKD_ID = _MKD_ROW["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                //MKDFINEXCEL
                object datestart = r["С"];
                object dateend = r["По"];
                // Rows already stored for this house and exactly this С–По period are loaded into
                // the set and marked deleted, so reimporting the same period does not pile up old
                // values.
                DBSetExtension.DBRowCollection MKDFINEXCEL = set.GetRows("MKDFINEXCEL",
                                  "MKD_ID", MKD_ID,
                                  "MKDFINEXCEL_DATESTART", datestart,
                                  "MKDFINEXCEL_DATEEND", dateend);
                set.AddRows(MKDFINEXCEL);
                foreach (DBSetExtension.DBRow MKDFINEXCELROW in MKDFINEXCEL) MKDFINEXCELROW.Delete();
                // Every column is scanned, the address and period columns included; Values and
                // Sheet.Headers share the same index.
                for (int i = 0; i < r.Values.Length; i++)
                {
                    object header = r.Sheet.Headers[i];
                    object value = r.Values[i];
                    // Empty cells and cells equal to 0 store nothing.
                    if ((((GkhImport.ImportCore.DBData.IsEmpty(value))))
                        ||
                        (((GkhImport.ImportCore.DBData.IsEquals(value, 0))))) { }
                    else
                    {
                        //Заголовы
                        DBSetExtension.DBRow MKDFINEXCELHEADER = set.GetRowOrNew("MKDFINEXCELHEADER", "MKDFINEXCELHEADER_NAME", header, "MKDFINEXCELHEADER_DOCTYPE", docType);
                        MKDFINEXCELHEADER["MKDFINEXCELHEADER_NAME", DBSetExtension.DBRowFieldMode.PriorityWriting] = header;
                        MKDFINEXCELHEADER["MKDFINEXCELHEADER_DOCTYPE", DBSetExtension.DBRowFieldMode.PriorityWriting] = docType;
                        //MKDFINEXCEL
                        DBSetExtension.DBRow rowMKD = set.NewRow("MKDFINEXCEL", true);
                        rowMKD["MKDFINEXCEL_DATESTART", DBSetExtension.DBRowFieldMode.PriorityWriting] = datestart;
                        rowMKD["MKDFINEXCEL_DATEEND", DBSetExtension.DBRowFieldMode.PriorityWriting] = dateend;
                        rowMKD["MKDFINEXCELHEADER_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MKDFINEXCELHEADER["MKDFINEXCELHEADER_ID", DBSetExtension.DBRowFieldMode.PriorityWriting];
                        rowMKD["MKDFINEXCEL_VALUE", DBSetExtension.DBRowFieldMode.PriorityWriting] = value;
                        rowMKD["MKD_ID", DBSetExtension.DBRowFieldMode.PriorityWriting] = MKD_ID;
                    }
                }
            }
        }
    }
}
