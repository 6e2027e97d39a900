/*
 * Writes database records into a GIS template workbook that is already open. FillDBSet walks the
 * sheets in order and maps each sheet's header row to column indexes with ReadHeader. It then
 * picks a section by the sheet's name. For each record it moves Structure_export.RowIndex down one
 * row, and the Write helpers fill only the fields that the header names. Houses are looked up once
 * by HOME_ID for all sheets, and the workbook is saved after the last sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenveVik.Excel;
using FenveVik.Logging;
using GkhImport.DataTranferScheme;
using DBRow = DBSetExtension.DBRow;
using DBSelectMode = DBSetExtension.DBSelectMode;

namespace GkhImport.Export
{
    public partial class Export_gis_template : ExportBase
    {
        /// <summary>
        /// Fills the template opened by FillStructure from the database and saves it. Every sheet
        /// names its fields in the header row above the data (index startRowIndex - 1); a sheet
        /// gets one row per record from startRowIndex: "ОЖФ" the houses (HOME, MKD_* fields), the
        /// house description sheets of the OJF scheme the MKDSPECIFIED values, "ДУ"/"УО" the
        /// management contracts, the "Осм*" sheets the inspections with their defects. With
        /// TestingSheetsList only the sheets listed are filled.
        /// </summary>
        public override void FillDBSet(string dbPath, string dbClientLibPath = null)
        {
            base.FillDBSet(dbPath, dbClientLibPath);
            Structure_export str = (Structure_export)exportFormStructure;
            ExcelInteropWorker doc = str.doc;

            // Keyed by HOME_ID so WriteHome finds a house in one lookup; ToDictionary throws if
            // two HOME rows share an id or an id is null.
            var homes = set.GetRows("HOME").ToDictionary(r => r["HOME_ID"]);
            var mkds = set.GetRows("MKD");
            var sheets = new SheetDataScheme().SheetList;

            for (int i = 0; i < doc.SheetsCount; i++)
            {
                doc.SheetIndex = i;
                string sheetName = doc.SheetName;
                // A non-null testingSheetsList limits the run to the sheets it names; null means
                // every sheet.
                if (testingSheetsList != null && !testingSheetsList.Contains(sheetName)) continue;
                Dictionary<string, int> columns = ReadHeader(doc);
                // Every section starts its row with WriteHome, so a sheet with neither house
                // column is skipped and logs nothing.
                if (!columns.ContainsKey("HOME_FIAS") && !columns.ContainsKey("HOME_ADDRESS")) continue;
                CheckCancel();

                // RowIndex is advanced once per record, even when WriteHome or WriteFields find
                // nothing to write.
                str.RowIndex = startRowIndex;
                if (sheetName == "ОЖФ")
                {
                    foreach (DBRow mkd in mkds)
                    {
                        WriteHome(str, columns, homes, mkd["HOME_ID"]);
                        WriteFields(str, columns, mkd, "MKD");
                        str.RowIndex++;
                    }
                }
                else if (ojfScheme.SheetNames.Contains(sheetName))
                {
                    // Grouping the rows typed with this sheet's name by MKD_ID gives one sheet row
                    // per house; groups whose MKD_ID is absent from MKD are skipped.
                    var specified = set.GetRows("MKDSPECIFIED", DBSelectMode.OnlyDataBase, "MKDSPECIFIED_TYPE", sheetName);
                    foreach (var group in specified.GroupBy(r => r["MKD_ID"]))
                    {
                        DBRow mkd = mkds.Find(x => Equals(x["MKD_ID"], group.Key));
                        if (mkd == null) continue;
                        WriteHome(str, columns, homes, mkd["HOME_ID"]);
                        ojfScheme.NextRow();
                        foreach (DBRow value in group)
                        {
                            ColumnDescription column = ojfScheme.GetColumnByCode(Convert.ToString(value["MKDSPECIFIED_CODE"]));
                            if (column == null || column.SheetName != sheetName) continue;
                            string name = column.ExcelColNamePrefix + "_" + column.ColCodeBase;
                            // A repeated column takes one numbered cell per value: with
                            // MaxColumnCount 3 the first three values go to name_1, name_2 and
                            // name_3, and NextColumnValue returns 0 for a fourth, which is
                            // dropped.
                            if (column.ColumnType == ColumnDescriptionType.ValueToColumnVar)
                            {
                                int number = column.NextColumnValue();
                                if (number == 0) continue;
                                name += "_" + number;
                            }
                            WriteValue(str, columns, name, value["MKDSPECIFIED_VALUE"]);
                        }
                        str.RowIndex++;
                    }
                }
                else if (sheetName == "ДУ" || sheetName == "УО")
                {
                    // A management firm whose AGREEMENT_ID is not found still gets its row, only
                    // without AGREEMENT fields.
                    var agreements = set.GetRows("AGREEMENT").ToDictionary(r => r["AGREEMENT_ID"]);
                    foreach (DBRow firm in set.GetRows("MKDMANAGEFIRM"))
                    {
                        DBRow mkd = mkds.Find(x => Equals(x["MKD_ID"], firm["MKD_ID"]));
                        if (mkd == null) continue;
                        WriteHome(str, columns, homes, mkd["HOME_ID"]);
                        WriteFields(str, columns, firm, "MKDMANAGEFIRM");
                        DBRow agreement;
                        if (agreements.TryGetValue(firm["AGREEMENT_ID"], out agreement)) WriteFields(str, columns, agreement, "AGREEMENT");
                        str.RowIndex++;
                    }
                }
                else if (sheetName.StartsWith("Осм"))
                {
                    string element = sheets.Where(x => x.SheetName == sheetName).Select(x => x.SectionName).FirstOrDefault();
                    // A lookup yields an empty sequence for a book with no defects, so such a book
                    // still gets a row.
                    var defects = set.GetRows("INFOINSPECTIONDEFECTS").ToLookup(r => r["INSPECTIONBOOK_ID"]);
                    foreach (DBRow book in set.GetRows("INSPECTIONBOOK", DBSelectMode.OnlyDataBase, "INSPECTIONBOOK_ELEMENT", element))
                    {
                        WriteHome(str, columns, homes, book["HOME_ID"]);
                        WriteFields(str, columns, book, "INSPECTIONBOOK");
                        foreach (DBRow defect in defects[book["INSPECTIONBOOK_ID"]])
                        {
                            // Each defect code has its own pair of columns: code X goes to
                            // INFOINSPECTIONDEFECTS_QUANTITY_X and INFOINSPECTIONDEFECTS_NOTE_X,
                            // and is not written if the header lacks them.
                            WriteValue(str, columns, "INFOINSPECTIONDEFECTS_QUANTITY_" + defect["INFOINSPECTIONDEFECTS_DEFECTS"], defect["INFOINSPECTIONDEFECTS_QUANTITY"]);
                            WriteValue(str, columns, "INFOINSPECTIONDEFECTS_NOTE_" + defect["INFOINSPECTIONDEFECTS_DEFECTS"], defect["INFOINSPECTIONDEFECTS_NOTE"]);
                        }
                        str.RowIndex++;
                    }
                }
                else continue;
                // Counts the rows advanced: if writing began at row 6 and three records moved
                // RowIndex to 9, it logs 3.
                OnLog(String.Format("Лист \"{0}\": записей {1}", sheetName, str.RowIndex - startRowIndex), LogLevel.Info);
            }
            doc.Save();
        }

        /// <summary>
        /// Field names of the current sheet's header row with their column indexes.
        /// </summary>
        private static Dictionary<string, int> ReadHeader(ExcelInteropWorker doc)
        {
            var columns = new Dictionary<string, int>();
            // Reads the row just above the data. Scanning ends after 200 empty cells in a row, so
            // shorter gaps do not end the header, and a repeated name keeps its first column.
            for (int column = 0, empty = 0; empty < 200; column++)
            {
                string name = Convert.ToString(doc[startRowIndex - 1, column])?.Trim();
                if (string.IsNullOrEmpty(name)) { empty++; continue; }
                empty = 0;
                if (!columns.ContainsKey(name)) columns.Add(name, column);
            }
            return columns;
        }

        private static void WriteHome(Structure_export str, Dictionary<string, int> columns, Dictionary<object, DBRow> homes, object homeId)
        {
            DBRow home;
            // A null or unknown house id writes no address, but the caller still advances the row.
            if (homeId == null || !homes.TryGetValue(homeId, out home)) return;
            WriteValue(str, columns, "HOME_FIAS", home["HOME_FIAS"]);
            WriteValue(str, columns, "HOME_ADDRESS", home["HOME_ADDRESS"]);
        }

        /// <summary>
        /// Writes every field of the row named prefix_... that the sheet has (keys excepted).
        /// </summary>
        private static void WriteFields(Structure_export str, Dictionary<string, int> columns, DBRow row, string prefix)
        {
            // Columns ending in _ID are left out; for prefix MKD, MKD_ID is skipped while any
            // other MKD_ column with a matching header is written.
            foreach (var column in row.Table.Columns)
                if (column.ColumnName.StartsWith(prefix + "_") && !column.ColumnName.EndsWith("_ID"))
                    WriteValue(str, columns, column.ColumnName, row[column.ColumnName]);
        }

        private static void WriteValue(Structure_export str, Dictionary<string, int> columns, string name, object value)
        {
            int column;
            // Null, DBNull or a name missing from the header leaves the cell untouched.
            if (value == null || value is DBNull || !columns.TryGetValue(name, out column)) return;
            str.ColumnIndex = column;
            str.setCurrent(value);
        }
    }
}
