/*
 * Reads a tariff workbook sheet by sheet, groups the rows of each column by the shape of their
 * Excel formula, and writes the groups as a summary into a new workbook. GenerateScript drives the
 * flow. ChangeSheet selects each sheet and DoImport turns it into a DataTable, then
 * HandleSourceTables condenses the tables and ExportFinalTables writes them out. All steps share
 * the excelWorker field, which is replaced once, so sheet selection and range reads act on the
 * source file during import and on the new workbook during export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using FenveVik.Excel;
using FenveVik.Helpers;

namespace ObmeVio.Excel
{
    class ExcelMatchingTarif
    {
        private ExcelInteropWorker excelWorker;

        public ExcelMatchingTarif()
        {
            
        }

        /// <summary>
        /// Метод получения расчетной формулы для тарифов
        /// </summary>
        /// <param name="filePath">Путь к файлу в формате одель-листы</param>
        /// <returns>Путь к созданному файлу с расчетом</returns>
        public string GenerateScript(string filePath)
        {
            filePath = new FileInfo(filePath).FullName;
            excelWorker = new ExcelInteropWorker(filePath);
            List<DataTable> sourceTables = new List<DataTable>();

            for (int i = 0; i < excelWorker.SheetsCount; i++)
            {
                ChangeSheet(i);
                DataTable tempTable = DoImport();

                // DoImport returns null for sheets whose name is not on its list, so those sheets
                // are left out.
                if (tempTable != null) sourceTables.Add(tempTable);
            }

            excelWorker.OpenApplication();
            
            List<DataTable> finalTables = HandleSourceTables(sourceTables);

            // A worker built with a null path takes the output. CreateWorksheets is passed the
            // table count minus the sheets the worker already has, because ExportFinalTables
            // selects sheet i for table i.
            excelWorker = new ExcelInteropWorker(null);
            excelWorker.CreateWorksheets(finalTables.Count - excelWorker.SheetsCount);

            ExportFinalTables(finalTables);
            excelWorker.OpenApplication();

            return filePath;
        }

        /// <summary>
        /// Метод вывода результинующих таблиц в Excel
        /// </summary>
        /// <param name="fTables">Расчетные таблицы</param>
        private void ExportFinalTables(List<DataTable> fTables)
        {
            for (var i = 0; i < fTables.Count; i++)
            {
                DataTable resTable = fTables[i];
                ChangeSheet(i);

                excelWorker.SheetName = resTable.TableName;
                var range = "A1:" + ColumnLetter(resTable.Columns.Count) + resTable.Rows.Count + 1;
                object[,] arr = excelWorker.GetRangeValues(range);

                // Excel interop arrays are 1-based. Row 1 takes the column captions, row 2 the
                // column names, and data starts at row 3.
                for (var cc = 0; cc < resTable.Columns.Count; cc++)
                {
                    arr[1, cc + 1] = resTable.Columns[cc].Caption;
                    arr[2, cc + 1] = resTable.Columns[cc].ColumnName;
                    for (var rr = 0; rr < resTable.Rows.Count; rr++)
                    {
                        arr[rr + 3, cc + 1] = resTable.Rows[rr][cc];
                    }
                }

                excelWorker.SetArray(range, arr);
            }
        }

        /// <summary>
        /// Метод интепритации Excel-формул для последующего их вывода в Excel
        /// </summary>
        /// <param name="tables">Таблицы с Excel-формулами</param>
        /// <returns></returns>
        private static List<DataTable> HandleSourceTables(List<DataTable> tables)
        {
            var retVal = new List<DataTable>();

            for (int t = 0; t < tables.Count; t++)
            {
                DataTable sourceTable = tables[t];
                // Clone copies only the schema, so the summary has the source's columns and rows
                // are added below as needed. A table with no column whose name starts with street
                // stays without rows.
                DataTable finalTable = sourceTable.Clone();
                retVal.Add(finalTable);

                DataColumn baseColumn = sourceTable.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.StartsWith("street"));
                if (baseColumn == null) continue;
                for (var cc = 0; cc < sourceTable.Columns.Count; cc++)
                {
                    Dictionary<string, string> valueDictionary = new Dictionary<string, string>();
                    string lastGropValue = string.Empty;
                    int lastRowIndex = 0;
                    int rowCount = 0;
                    // The first row with an empty street cell ends the data. rowCount is set one
                    // past that row, so rowCount - 1 is the exclusive end of the last group.
                    for (int rr = 0; rr < sourceTable.Rows.Count; rr++)
                    {
                        if (string.IsNullOrEmpty(Convert.ToString(sourceTable.Rows[rr][baseColumn])))
                        {
                            rowCount = rr + 1;
                            break;
                        }
                        string curFormula = GetFormulaType(Convert.ToString(sourceTable.Rows[rr][cc]));
                        // Consecutive rows with the same formula type form a group. When the type
                        // changes, the previous group's range is appended to its entry, so a type
                        // seen in several runs collects several ranges. lastGropValue starts
                        // empty, which GetFormulaType never returns, so row 0 always opens a
                        // group.
                        if (lastGropValue != curFormula)
                        {
                            if (rr > 0)
                            {
                                string rangeStr = GetStringRange(lastRowIndex, rr);
                                valueDictionary[lastGropValue] += rangeStr;
                            }
                            lastGropValue = curFormula;
                            lastRowIndex = rr;

                            if (!valueDictionary.ContainsKey(curFormula))
                            {
                                valueDictionary[curFormula] = string.Empty;
                            }
                        }
                    }

                    // The last open group is closed here and appended to any ranges it gathered
                    // earlier.
                    string gatheredRanges;
                    valueDictionary.TryGetValue(lastGropValue, out gatheredRanges);
                    valueDictionary[lastGropValue] = gatheredRanges + GetStringRange(lastRowIndex, rowCount - 1);
                    // Each distinct type becomes one summary row in this column, written as type:
                    // ranges. For example, types A, A, B, A followed by an empty street cell at
                    // row 4 give A: 5:6;8; and B: 7;.
                    var pairVals = valueDictionary.ToArray();
                    for (int i = 0; i < pairVals.Length; i++)
                    {
                        var pairVal = pairVals[i];
                        DataRow dataRow = null;
                        // Rows created for an earlier column are reused, so the table ends up as
                        // tall as the column with the most distinct types.
                        if (finalTable.Rows.Count < i + 1)
                        {
                            finalTable.Rows.Add(dataRow = finalTable.NewRow());
                        }
                        else
                        {
                            dataRow = finalTable.Rows[i];
                        }

                        string value = string.Format("{0}: {1}", pairVal.Key, pairVal.Value);
                        if (string.IsNullOrEmpty(value))
                        {
                            value = " ";
                        }
                        dataRow[cc] = value;
                    }
                    Console.WriteLine("sss");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Метод расчета значения диапазона ячеек, попадающего в расчет
        /// </summary>
        /// <param name="lastRowIndex">Индекс последней записи</param>
        /// <param name="i">Номер текущей записи</param>
        /// <returns></returns>
        private static string GetStringRange(int lastRowIndex, int i)
        {
            // Table row indexes are shifted by 5, the row DoImport starts reading from, and i is
            // exclusive. For example, (2, 3) gives 7; and (2, 6) gives 7:10;.
            if (lastRowIndex == i - 1)
            {
                return string.Format("{0};", lastRowIndex + 5);
            }

            return string.Format("{0}:{1};", lastRowIndex + 5, i + 5 - 1);
        }

        /// <summary>
        /// Метод получения формулы расчета, используемой в записи
        /// </summary>
        /// <param name="value">Формула в строковом предаставлении</param>
        /// <returns></returns>
        private static string GetFormulaType(string value)
        {
            // Formulas are reduced to a shape: each digit and comma becomes 1, and runs of 1
            // collapse to one, so formulas that differ only in numbers compare equal. For example,
            // =A12*0,5 becomes =A11*1,1, then =A11*111, then =A1*1, returned in quotes. Empty
            // cells map to Нет значения and other text to Константа.
            string pattern = "1";
            string retVal = "Нет значения";

            if (!string.IsNullOrEmpty(value))
            {
                if (value.StartsWith("="))
                {
                    for (int i = 0; i < 10; i++)
                    {
                        value = value.Replace(i.ToString(), pattern);
                    }
                    value = value.Replace(",", pattern);

                    string toValueStr;
                    while ((toValueStr = value.Replace(pattern + pattern, pattern)) != value)
                    {
                        value = toValueStr;
                    }
                    retVal = "\"" + value + "\"";
                }
                else
                {
                    retVal = "Константа";
                }
            }

            

            return retVal;
        }

        /// <summary>
        /// Метод считывания данных из таблицы
        /// </summary>
        /// <returns></returns>
        private DataTable DoImport()
        {
            // Only sheets named on this list, or named 0 through 15, are imported; all others
            // yield null.
            List<string> defSheetNames = new List<string>
            {
                "Прочие",
                "Хар-ки",
                "ТБО",
                "Содерж",
                "Спец",
                "Лифт",
                "Вентканал",
                "ВДГО",
                "ОДПУ",
                "рем.ОДПУ",
                "Банк",
                "ВДГО",
                "ВДГО"
            };

            for (int i = 0; i <= 15; i++)
            {
                defSheetNames.Add(i.ToString());
            }

            if (!defSheetNames.Contains(excelWorker.SheetName)) return null;


            string range = "A1:" + "IV" + 1000;

            // The same block is read twice. The first array gives the header text; the second,
            // read with false, supplies the values stored in the table.
            object[,] val = excelWorker.GetRangeValues(range);
            object[,] realval = excelWorker.GetRangeValues(range, false);
            DataTable retVal = new DataTable(excelWorker.SheetName);

            for (int cc = 1; cc < val.GetLength(1); cc++)
            {
                string firstCellValue = string.Empty;
                string secondValue = string.Empty;

                // The header search goes up from row 3 to row 1. The lowest non-empty cell becomes
                // the name and the cell above it the caption, so a name found in row 1 has no
                // caption. Columns with no text in rows 1 to 3 are skipped.
                for (int rr = 3; rr >= 1; rr--)
                {
                    firstCellValue = Convert.ToString(val[rr, cc]);
                    if (!string.IsNullOrEmpty(firstCellValue))
                    {
                        if (rr <= 1) break;
                        secondValue = Convert.ToString(val[rr - 1, cc]);
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(firstCellValue))
                {
                    string celLetter = ColumnLetter(cc);
                    // The column letter keeps names unique, since a DataTable rejects duplicate
                    // column names.
                    firstCellValue = firstCellValue + "_" + celLetter;
                    DataColumn col = new DataColumn(firstCellValue);
                    col.Caption = secondValue;
                    retVal.Columns.Add(col);

                    int startRow = 5;
                    startRow = firstCellValue == "Спец" ? 3 : startRow;

                    int futureRow = 0;
                    // Sheet row startRow maps to table row 0. Each column fills rows made by
                    // earlier columns and adds more when it is longer.
                    for (int rr = startRow; rr < realval.GetLength(0); rr++)
                    {
                        DataRow tableRow = null;

                        if (retVal.Rows.Count < futureRow + 1)
                        {
                            retVal.Rows.Add(tableRow = retVal.NewRow());
                        }
                        else
                        {
                            tableRow = retVal.Rows[futureRow];
                        }


                        tableRow[col] = realval[rr, cc];

                        futureRow++;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Метод вывода наименований колонок в Excel
        /// </summary>
        /// <param name="сolumnNumber">Индекс колонки</param>
        /// <returns></returns>
        private string ColumnLetter(long сolumnNumber)
        {
            // Converts a 1-based column number to letters in base 26 with no zero digit. For
            // example, 28: 27 % 26 = 1 gives B and the dividend becomes 1, then 0 gives A, so the
            // result is AB.
            long dividend = сolumnNumber;
            string columnName = String.Empty;
            byte modulo;

            do
            {
                modulo = (byte) ((dividend - 1)%26);
                columnName = Convert.ToChar(65 + modulo) + columnName;
                dividend = (long) ((dividend - modulo)/26);
            } while (dividend > 0);

            return columnName;
        }

        /// <summary>
        /// Метод коммутации на необходимый лист Excel
        /// </summary>
        /// <param name="sheetIndex">Индекс листа Excel, к которому применяется операция</param>
        public void ChangeSheet(int sheetIndex)
        {
            // Later reads, writes and SheetName accesses act on the sheet selected here.
            excelWorker.SheetIndex = sheetIndex;
        }

      
    }
}
