/*
 * Base class that fills copies of an Excel template through an ExcelInteropWorkerX and splits the
 * output across several files when a sheet's row limit is passed. A subclass's Prepare locates its
 * sheets and sets limits, Add writes rows and calls NextRowWithLimit, and FillTemplate finishes
 * the last file. When a limit is exceeded, NextOutFileName cleans up and saves the current
 * workbook, appends a new output path to OutFileNames, reopens the template and calls Prepare
 * again. Static helpers write DBRow values into cells addressed by field name and apply a column's
 * format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GisGkhHttp.ExportData;
using FenveVik;
using FenveVik.Excel;
using FenveVik.Logging;
using FenveVik.AppSettings;
using DBSetExtension;
using System.Collections;

namespace GisGkhHttp.ExcelTemplate
{
    public abstract class ExcelTemplate<DataT>
    {
        /// <summary>
        /// Current workbook; NextOutFileName replaces it each time output rolls over to a new file.
        /// </summary>
        protected ExcelInteropWorkerX worker;
        private string _templateFileName;


        const string Ext = ".xlsx";

        protected abstract void CleanUp();
        public abstract void Add<T>(T item, int sheet = 0, TextWriter writer = null);

        public abstract void FillTemplate();
        public abstract bool Prepare();


        protected void Log(string message, bool timeStamp = true)
        {
            AppContextHelper.Context.LogSystem.Log(message, LogLevel.Info, "", true);
        }

        protected void LogDebug(string message, bool timeStamp = true)
        {
            AppContextHelper.Context.LogSystem.Log(message, LogLevel.Debug, "", true);
        }

        /// <summary>
        /// Every output path in creation order; the last entry is the file being filled, and
        /// Dispose deletes all of them.
        /// </summary>
        public List<string> OutFileNames { get; } = new List<string>();


        /// <summary>
        /// Maximum row index per sheet index; sheets missing here use the default in GetLimit.
        /// </summary>
        public Dictionary<int, int> Limits { get; } = new Dictionary<int, int>();

        protected List<DataT> _items = new List<DataT>();






        public ExcelTemplate(string templateFileName, string outFileName)
        {
            TemplateFileName = templateFileName;
            OutFileName = outFileName;
        }

        /// <summary>
        /// The getter creates a temporary path if the list is empty. The setter replaces the last
        /// path rather than adding one, so assigning it never starts a new file.
        /// </summary>
        public string OutFileName
        {
            get 
            {
                if (OutFileNames.Count < 1) OutFileNames.Add(GetExcelTmpFile());
                return OutFileNames.Last(); 
            }
            set
            {
                if (OutFileNames.Count < 1)
                    OutFileNames.Add(value);
                else OutFileNames[OutFileNames.Count - 1] = value;
            }
        }

        /// <summary>
        /// Order matters: the current workbook is cleaned up and saved under the current last name
        /// before the new name is appended and the worker is replaced. Prepare then runs on the
        /// fresh workbook so the subclass finds its sheets and limits again.
        /// </summary>
        public void NextOutFileName(string fileName = null)
        {
            LogDebug("Go to next file");
            CleanUp();
            SaveLast();
            var f = fileName;
            if (string.IsNullOrEmpty(fileName))
                f = GetExcelTmpFile();
            LogDebug("Next file name:" + f);
            OutFileNames.Add(f);
            worker?.Dispose();
            worker = new ExcelInteropWorkerX(TemplateFileName);
            Prepare();
        }


        /// <summary>
        /// Any exception from the removal is swallowed.
        /// </summary>
        protected static void RemoveHeader(ExcelInteropWorkerSheet excelInteropWorkerSheet, int start, int end)
        {
            try
            {
                RemoveRows(excelInteropWorkerSheet, start, end);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rows shift up after each removal, so row start is removed end - start + 1 times; for
        /// example start 1, end 3 removes the original rows 1, 2 and 3.
        /// </summary>
        private static void RemoveRows(ExcelInteropWorkerSheet excelInteropWorkerSheet, int start, int end)
        {
            for (int i = start; i <= end; i++)
            {
                excelInteropWorkerSheet.RemoveRowAt(start);
            }
        }

        /// <summary>
        /// Removes the sheet's header row (the row holding the field names); a sheet that is not
        /// in the workbook is skipped.
        /// </summary>
        protected void RemoveHeader(int excelInteropWorkerSheetIdx)
        {
            try
            {
                Worker[excelInteropWorkerSheetIdx].RemoveRowHeader();
            }
            catch (Exception ex)
            {
                LogDebug(ex.Message + " : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Exceptions are logged at debug level and not rethrown.
        /// </summary>
        protected void RemoveHeader(int excelInteropWorkerSheetIdx, int start, int end)
        {
            try
            {
                RemoveRows(Worker[excelInteropWorkerSheetIdx], start, end);
            }
            catch (Exception ex)
            {
                LogDebug(ex.Message + " : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds or replaces the limit for the sheet.
        /// </summary>
        public void SetLimit(int sheetIndex, int limit)
        {
            if (Limits.ContainsKey(sheetIndex))
                Limits[sheetIndex] = limit;
            else Limits.Add(sheetIndex, limit);
        }

        public void SetLimit(string sheetName, int limit)
        {
            if (Worker.GetSheetIndex(sheetName) > 0)
                Limits[Worker.GetSheetIndex(sheetName)] = limit;
            else
                Limits.Add(Worker.GetSheetIndex(sheetName), limit);
        }

        /// <summary>
        /// A sheet without an entry gets the fixed default 134217727.
        /// </summary>
        public int GetLimit(int sheetIndex)
        {
            return Limits.ContainsKey(sheetIndex) ? Limits[sheetIndex] : 134217727;
        }

        /// <summary>
        /// Returns -1 when no workbook is open.
        /// </summary>
        public int GetSheetIndex(string sheetName)
        {
            return worker?.GetSheetIndex(sheetName) ?? -1;
        }


        /// <summary>
        /// Increments the row first and compares afterwards, so with limit 20000 the rollover
        /// happens when the index reaches 20001. After a rollover, the returned index comes from
        /// the new workbook that Prepare set up.
        /// </summary>
        protected int NextRowWithLimit(int sheetIndex, string nextFileName = null)
        {
            worker[sheetIndex].RowIndex++;

            if (worker[sheetIndex].RowIndex > GetLimit(sheetIndex))
            {
                NextOutFileName(nextFileName);
            }

            return worker[sheetIndex].RowIndex;
        }

        /// <summary>
        /// Saves under the current last output name and logs whether the file exists afterwards.
        /// </summary>
        protected void SaveLast()
        {
            LogDebug("Try to save file: " + OutFileName + " ... ");
            Worker.SaveTo(OutFileName);
            LogDebug(File.Exists(OutFileName) ? ("Saved: " + OutFileName) : ("NOT saved: " + OutFileName));
        }

        public string TemplateFileName
        {
            get { return _templateFileName; }
            // Setting the same value skips the check; any other value must name an existing file,
            // or ArgumentException is thrown.
            set
            {
                if (value == _templateFileName) return;

                if (File.Exists(value))
                    _templateFileName = value;
                else
                    throw new ArgumentException("File " + value + " is not exists");
            }
        }

        public DataT this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public IList<DataT> Items
        {
            get { return _items; }
        }

        public static string Prefix => "";

        /// <summary>
        /// Deletes every listed output file that still exists, including saved ones, so results
        /// must be read or copied before disposing.
        /// </summary>
        public virtual void Dispose()
        {
            worker?.Dispose();
            foreach (var file in OutFileNames)
            {
                if (File.Exists(file)) File.Delete(file);
            }
        }

        public ExcelInteropWorkerX Worker
        {
            get { return worker; }
        }

        /// <summary>
        /// Seven uppercase characters taken from a new GUID's text, starting at its second
        /// character.
        /// </summary>
        protected static string GetRandomString()
        {
            return Guid.NewGuid().ToString().Substring(1, 7).ToUpper();
        }

        /// <summary>
        /// Builds Prefix + '_' + random part + '_' + today as MMddyyyy + '.xlsx' in the temp
        /// folder, retrying until no file of that name exists. With the empty Prefix, a name looks
        /// like '_3F9A0C1_' followed by the date digits and '.xlsx'.
        /// </summary>
        public static string GetExcelTmpFile()
        {
            string rndFileName;
            string outPath = Path.GetTempPath();
            do
            {
                rndFileName = Prefix + "_" + GetRandomString() + "_" + DateTime.Today.ToString("MMddyyyy") + Ext;
            } while (File.Exists(Path.Combine(outPath, rndFileName)));


            return Path.Combine(outPath, rndFileName);
        }

        /// <summary>
        /// Optional trace output; the subclass calls it with ?., so null is allowed.
        /// </summary>
        public TextWriter Writer { protected get; set; }
        public GisGkhHttpClient Client { protected get; set; }

        /// <summary>
        /// Writes an empty string into the column named by the header's FieldName.
        /// </summary>
        protected static void SetCellNullValue(ExcelInteropWorkerSheet sheet, DBRow paymentService, ColumnDescription serviceHeader)
        {
            sheet.SetCellValue(serviceHeader.FieldName, "");
        }

        /// <summary>
        /// Прописывает значения ячеек строки заявки в лист  dest
        /// </summary>
        protected void SetRowValues(ExcelInteropWorkerSheet dest, DBRow dataRow, List<ColumnDescription> columnHeaders)
        {
            foreach (var column in columnHeaders)
            {
                if (dataRow.Table.Columns.Any(x => x.ColumnName == column.FieldName))
                    SetCellValue(dest, dataRow, column);
            }
        }
        /// <summary>
        /// Прописывает данные в указанную ячейку
        /// </summary>
        protected static bool SetCellValueObj(ExcelInteropWorkerSheet sheet, List<ColumnDescription> columnHeaderList, string fieldName, object value)
        {
            // Field names are compared case-insensitively, and exactly one header must match; with
            // no match or several matches nothing is written. The result is SetFormatCellValue's,
            // which is true only for a null or DBNull value written without a format.
            var list = columnHeaderList.Where(columnHeader =>
                string.Equals(columnHeader.FieldName.ToUpper(), fieldName.ToUpper(), StringComparison.InvariantCulture)).ToList();
            if (list.Count() == 1)
            {
                var item = list.First();
                sheet.ColumnIndex = item.ColumnIndex;
                if (SetFormatCellValue(sheet, item, value)) return true;
            }

            return false;
        }

        /// <summary>
        /// Прописывает данные ячеек таблицы в указанную ячейку
        /// </summary>
        protected static bool SetCellValue(ExcelInteropWorkerSheet sheet, DBRow dataRow, ColumnDescription columnHeader)
        {
            // Fields starting with '_' are never written but count as success. If the named cell
            // is not found while the header row holds the name at the column index, '_' is put
            // into column 0 of the current row and the lookup is retried.
            if (columnHeader.FieldName[0] == '_') return true;
             var cell = sheet.GetCellByName(columnHeader.FieldName);
            if (cell == null && columnHeader.FieldName == (string)sheet[sheet.HeaderRowIdx, columnHeader.ColumnIndex])
            {
                sheet[sheet.RowIndex, 0] = "_";
                cell = sheet.GetCellByName(columnHeader.FieldName);
            }
            if (cell == null) return false;
            var value = dataRow[columnHeader.FieldName];
            return SetFormatCellValue(sheet, columnHeader, value);
        }
        

        /// <summary>
        /// With a FieldFormat, the cell gets that style and a null or DBNull value becomes 0.0.
        /// Doubles are divided by 100 when the format contains '%' and then rounded to 2 decimals:
        /// 12.345 with '0.00%' becomes 0.12345 and then 0.12. Strings and doubles go through both
        /// TrySetValueByName and SetCellValue; other types only through TrySetValueByName. Returns
        /// true only for a null or DBNull value left unchanged, that is, when no format is set.
        /// </summary>
        private static bool SetFormatCellValue(ExcelInteropWorkerSheet sheet, ColumnDescription columnHeader,
            object dataValue)
        {
            var format = "";
            if (!string.IsNullOrEmpty(columnHeader.FieldFormat))
            {
                format = columnHeader.FieldFormat;
                if (format.Length > 0)
                    sheet.SetCellByNameStyle(columnHeader.FieldName, format);
                if (dataValue == null || dataValue is DBNull)
                {
                    dataValue = 0.0d;
                    sheet.SetCellValue(0.0d);
                }
            }

            switch (dataValue)
            {
                case null:
                    return true;
                case DBNull _:
                    return true;
                case double d:
                    var _d = d;
                    if (format.Contains("%")) _d /= 100;
                    _d = Math.Round(_d, 2);
                    sheet.TrySetValueByName(columnHeader.FieldName, _d);
                    sheet.SetCellValue(columnHeader.FieldName, _d);
                    break;
                case string s:
                    var _s = s;
                    sheet.TrySetValueByName(columnHeader.FieldName, dataValue);
                    sheet.SetCellValue(columnHeader.FieldName, _s);
                    break;
                default:
                    sheet.TrySetValueByName(columnHeader.FieldName, dataValue);
                    break;
            }

            return false;
        }
    }
}
