/*
 * Wraps a DevExpress Spreadsheet worksheet so callers can read and write cells by zero-based row
 * and column, move whole rectangular blocks as object arrays, and find columns by the header text
 * in a chosen header row. The cached RowsCount and ColumnsCount start from the sheet's used range
 * and only grow as the indexer reads or writes non-null values. A row and column cursor (RowIndex,
 * ColumnIndex) is shared state: the name-based methods resolve a header to a column, store it in
 * ColumnIndex, then read or write at the current RowIndex. Callers therefore set RowIndex to the
 * data row before calling them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FenveVik.DBSetExtension;
using DevExpress.Spreadsheet;
using Color = System.Drawing.Color;

namespace FenveVik.Excel
{
    public class ExcelInteropWorkerSheet : IDisposable
    {
        private Worksheet _xlWorksheet; //Лист
        private IWorkbook _workbook; // текущий файл excel
        private ExcelInteropWorkerX _parent;
        private NPOI.SS.UserModel.IDataFormat _formmat;

        public int HeaderRowIdx => _headerRowIdx;

        /// <summary>
        /// Zero-based index of the header row that GetIndexByName scans. RowIndex is reset to the
        /// row just below it whenever this changes.
        /// </summary>
        private int _headerRowIdx = 5;
        private readonly Dictionary<string, NPOI.SS.UserModel.ICellStyle> _cashedStyles = new Dictionary<string, NPOI.SS.UserModel.ICellStyle>();

        public ExcelInteropWorkerSheet(ExcelInteropWorkerX workbook, Worksheet xlWorksheet, int headerRowIdx = 5)
        {
            _xlWorksheet = xlWorksheet;
            _parent = workbook;
            _headerRowIdx = headerRowIdx;
            RowIndex = _headerRowIdx + 1;
            // Bounds are taken from the used range only after the fields are set, because the
            // header scan depends on ColumnsCount.
            SetBounds();
        }

        public void Dispose()
        {

        }

        public void SetRowHeaderIdx(int headerRowIdx)
        {
            // Moving the header also moves the cursor to the first data row and recomputes the
            // bounds from the used range.
            _headerRowIdx = headerRowIdx; RowIndex = _headerRowIdx + 1;
            SetBounds();
        }

        private void SetBounds()
        {
            // The used range's RowCount counts rows from the range's own top row, not from row 0.
            RowsCount = GetRowsCount(_xlWorksheet);
            ColumnsCount = GetColumnsCount(_xlWorksheet);
        }

        public Worksheet XlWorksheet
        {
            get { return _xlWorksheet; }
        }

        private Cell GetCell(int rowIndex, int columnIndex)
        {
            return _xlWorksheet.Cells[rowIndex, columnIndex];
        }
        public object this[int rowIndex, int columnIndex]
        {
            get
            {
                // Returns the value converted with ToObject, or null when the library gives no
                // value. A non-null read also widens the cached bounds.
                var value = _xlWorksheet.GetCellValue(columnIndex, rowIndex);
                if (value != null)
                    SetBounds(rowIndex, columnIndex);
                return value == null ? null : value.ToObject();
            }
            set
            {
                // DBNull is written as an empty cell. Writing null leaves the bounds unchanged.
                if (value == DBNull.Value)
                    value = null;

                if (value != null)
                    SetBounds(rowIndex, columnIndex);
                _xlWorksheet.Cells[rowIndex, columnIndex].SetValue(value);
            }
        }

        /// <summary>
        /// Bounds are widened so that the largest index seen is counted.
        /// </summary>
        private void SetBounds(int rowIndex, int columnIndex)
        {
            if (rowIndex >= RowsCount)
                RowsCount = rowIndex + 1;

            if (columnIndex >= ColumnsCount)
                ColumnsCount = columnIndex + 1;
        }

        public void InsertRow(int row)
        {
            // Inserts only when the target row is at or above the last used row, so inserting
            // below the data does nothing.
            if (_xlWorksheet.Rows.LastUsedIndex >= row)
                _xlWorksheet.Rows.Insert(row);
        }
        public void RemoveRow()
        {
            _xlWorksheet.Rows.Remove(RowIndex);
        }
        public void InsertRowHeader()
        {
            // Unlike InsertRow, this needs used rows strictly below the header before it inserts.
            if (_xlWorksheet.Rows.LastUsedIndex > HeaderRowIdx)
                _xlWorksheet.Rows.Insert(HeaderRowIdx);
        }
        public void RemoveRowHeader()
        {
            _xlWorksheet.Rows.Remove(HeaderRowIdx);
        }
        public void RemoveRowAt(int rowIndex)
        {
            _xlWorksheet.Rows.Remove(rowIndex);
        }
        public object[,] GetArray(int rowIndex, int columnIndex, int rowsCount, int columnsCount)
        {
            return GetArray(rowIndex, columnIndex, rowsCount, columnsCount, true);
        }
        public object[,] GetArray(int rowIndex, int columnIndex, int rowsCount, int columnsCount, bool calcFormula)
        {
            // FromLTRB takes the column first and has inclusive far edges. For example, rowIndex
            // 1, columnIndex 0, rowsCount 3 and columnsCount 2 give columns 0 to 1 and rows 1 to
            // 3.
            Range rptDataRangeA1map = _xlWorksheet.Range.FromLTRB(columnIndex, rowIndex, (columnIndex + (columnsCount - 1)), (rowIndex + (rowsCount - 1)));
            var map = GetRangeValues(rptDataRangeA1map.GetReferenceA1(), calcFormula);
            return map;
        }
        public object[,] GetArray(int rowsCount, int columnsCount)
        {
            return GetArray(0, 0, rowsCount, columnsCount, true);
        }
        public object[,] GetArray()
        {
            // Reads from row 0 and column 0 for RowsCount by ColumnsCount cells, using the cached
            // bounds rather than the used range's position.
            return GetArray(0, 0, RowsCount, ColumnsCount, true);
        }

        private static int GetRowsCount(Worksheet sheet)
        {
            return sheet.GetUsedRange().RowCount;
        }

        private static int GetColumnsCount(Worksheet sheet)
        {
            return sheet.GetUsedRange().ColumnCount;
        }

        public void SetArray(string range, object[,] array, bool asFormula = false)
        {
            var rptDataRange = _xlWorksheet.Range[range];
            // Only the top-left corner of the named range is used, so the array's size decides how
            // many cells are written, even past the range.
            SetArray(rptDataRange.TopRowIndex, rptDataRange.LeftColumnIndex, array, asFormula);
        }


        public void SetArray(object[,] array)
        {
            SetArray(0, 0, array, false);
        }

        public void SetArray(object[,] array, bool asFormula)
        {
            SetArray(0, 0, array, asFormula);
        }

        public void SetArray(int rowIndex, int columnIndex, object[,] array)
        {
            SetArray(rowIndex, columnIndex, array, false);
        }

        public void SetArray(int rowIndex, int columnIndex, object[,] array, bool asFormula)
        {


            // Bounds are walked explicitly so arrays with non-zero lower bounds work. A 1-based
            // array with element [1,1] lands at rowIndex, columnIndex.
            for (int i = array.GetLowerBound(0); i <= array.GetUpperBound(0); i++)
            {
                for (int j = array.GetLowerBound(1); j <= array.GetUpperBound(1); j++)
                {

                    // Writing through the indexer widens the bounds and maps DBNull to an empty
                    // cell. With asFormula, strings starting with "=" are set as cell formulas.
                    int r = i - array.GetLowerBound(0) + rowIndex, c = j - array.GetLowerBound(1) + columnIndex;
                    if (asFormula && array[i, j] is string formula && formula.StartsWith("="))
                    {
                        // The formula path bypasses the indexer, so the bounds are widened here by
                        // hand.
                        SetBounds(r, c);
                        _xlWorksheet.Cells[r, c].Formula = formula;
                    }
                    else
                        this[r, c] = array[i, j];
                }
            }

        }

        /// <summary>
        ///  Функция для получения значений ячеек. Принимает в качестве параметра название диапазона в excel (например R1CFF16502).
        /// </summary>
        /// <returns></returns>
        public object[,] GetRangeValues(string range)
        {
            return GetRangeValues(range, true);
        }

        public object[,] GetRangeValues(string rangeName, bool calcFormula)
        {
            Range xlRange = _xlWorksheet.Range[rangeName];

            // The result has the full size of the range, but only cells that exist in the sheet
            // are filled. All other slots stay null.
            object[,] values = new object[xlRange.RowCount, xlRange.ColumnCount];

            foreach (Cell cell in xlRange.ExistingCells)
            {
                // Positions are relative to the range's top-left corner. In "B2:C3", cell C3 (row
                // 2, column 2) lands at [1,1].
                values[cell.RowIndex - xlRange.TopRowIndex, cell.ColumnIndex - xlRange.LeftColumnIndex] = cell.Value.ToObject();
            }
            return values;
        }

        public object GetRangeValue(string range)
        {
            // Reads the whole range and returns only its top-left value.
            return GetRangeValues(range)[0, 0];
        }

        public string SheetName
        {
            get { return _xlWorksheet.Name; }
        }

        public int ColumnsCount { get; set; }

        public int RowsCount { get; private set; }

        public int LastRowNum
        {
            get
            {
                Range range = _xlWorksheet.GetUsedRange();
                // Gives the zero-based bottom row of the used range, or 0 when there is none.
                if (range != null) return range.BottomRowIndex; else return 0;
            }
        }

        private void SetCellValueFormat(object value, string format = null)
        {
            // DateTime values are written as day.month.year text, not as date cells. The number
            // format, when given, is applied afterwards to the same cursor cell.
            if (value is DateTime)
                this[RowIndex, ColumnIndex] = string.Format("{0:dd.MM.yyyy}", value);
            else
                this[RowIndex, ColumnIndex] = value;
            if (format == null) return;
            GetCell(RowIndex, ColumnIndex).NumberFormat = format;
        }
        public void SetCellValue(string colName, object value, string format = null)
        {
            // Null and DBNull are skipped entirely, so an existing cell value is left as it is.
            if (value == null || value is DBNull)
                return;

            var columnIndex = GetIndexByName(colName);
            if (columnIndex == null)
                return;

            // Stores the found column in the shared cursor as a side effect before writing at
            // RowIndex.
            ColumnIndex = columnIndex.Value;
            SetCellValueFormat(value, format);
        }

        /// <summary>
        /// Maps CLR type names to display labels for the conversion-failure path in TryGetValue.
        /// </summary>
        static readonly Dictionary<string, string> DateTypeTranscript = new Dictionary<string, string>()
        {
            {"Int64", "Целое число"},
            {"Int32","Целое число" },
            {"Int16","Целое число" },
            {"Double","Число" },
            {"Decimal","Число" },
            {"Float","Число" },
            {"DateTime","Дата и Время" },
            {"String","Строка" }
        };

        public int? GetIndexByName(string colName)
        {
            var rowIndex = _headerRowIdx;
            // Scans from column 0 up to and including ColumnsCount and returns the first cell
            // whose text equals colName exactly. Each read goes through the indexer and can widen
            // the bounds. An exception on any cell is swallowed and that column is skipped.
            for (int i = 0; i <= this.ColumnsCount; i++)
            {
                try
                {
                    object value = this[rowIndex, i];
                    if (value == null)
                    {
                        continue;
                    }

                    if (value.ToString() == colName)
                    {
                        return i;
                    }
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Проверить наличие заголовка в строке.
        /// </summary>
        /// <param name="ColumnName">Имя заголовка</param>
        /// <returns></returns>
        public bool IsContainFieldName(string ColumnName)
        {
            return GetIndexByName(ColumnName) != null;
        }
        public object GetValueByName(string colName)
        {
            var columnIndex = GetIndexByName(colName);
            if (columnIndex == null)
                return null;
            // Moves the cursor to the found column, then reads the current row.
            ColumnIndex = columnIndex.Value;
            return this[RowIndex, ColumnIndex];
        }
        public T TryGetValueByName<T>(string colName, bool isRequiredValue = true, List<string> formats = null)
        {
            var index = GetIndexByName(colName);
            if (index == null)
                return default(T);
            // If the header is missing, ColumnIndex keeps its previous value and default(T) is
            // returned.
            ColumnIndex = index.Value;
            var value = TryGetValue<T>(isRequiredValue, formats);
            return value;
        }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }

        public T TryGetValue<T>(bool isRequiredValue = true, List<string> formats = null)
        {
            object value = default(T);
            var curValue = this[this.RowIndex, this.ColumnIndex];
            Type type = typeof(T);
            // Nullable targets are converted to their underlying type, so int? is parsed as int.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (DBData.IsEmpty(curValue))
            {
                value = default(T);
            }
            else
            {
                try
                {
                    {
                        string stringValue = curValue.ToString().Trim();
                        if (type == typeof(DateTime))
                        {
                            // With formats, the date must match one of them exactly under the
                            // invariant culture. Without formats, the current culture's parsing is
                            // used.
                            value = formats?.Count > 0 ? DateTime.ParseExact(stringValue, formats.ToArray(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None) : DateTime.Parse(stringValue);
                        }
                        else if (type == typeof(DateTime[]))
                        {
                            // A comma-separated list of dates. Empty pieces are dropped, and each
                            // piece is parsed the same way as a single date.
                            value = stringValue.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList().Select(p => formats?.Count > 0 ? DateTime.ParseExact(p, formats.ToArray(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None) : DateTime.Parse(p)).ToArray();
                        }
                        else if (type == typeof(double) || type == typeof(float) || type == typeof(decimal) || type == typeof(int) || type == typeof(long))
                        {
                            // Commas become the invariant decimal point before conversion. "3,5"
                            // becomes "3.5", which gives 3.5 for double. For int, "3.5" fails to
                            // convert and the catch returns 0.
                            var convert = stringValue.Replace(",", System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                            value = Convert.ChangeType(convert, type, System.Globalization.CultureInfo.InvariantCulture);
                            if (Convert.ToDecimal(convert, System.Globalization.CultureInfo.InvariantCulture) < 0)
                            {

                            }
                        }
                        else if (type != typeof(string) || !(formats?.Count > 0) || formats.Any(x => stringValue.IsEquals(x)))
                            value = Convert.ChangeType(stringValue, type);

                    }

                }
                catch
                {
                    String _inCell;
                    ExcelInteropWorkerSheet.DateTypeTranscript.TryGetValue(type.Name, out _inCell);
                    // Any parse or conversion error yields default(T) instead of throwing.
                    value = default(T);
                }
            }
            return (T)value;
        }
        public void SetCurrent(object value, object formats = null)
        {
            // Null writes nothing. The formats type picks the behaviour, and the types are
            // compared exactly, so subclasses of the dictionary or list fall through.
            if (value == null)
                return;
            if (formats == null)
                SetCellValueFormat(value);
            else if (formats.GetType() == typeof(Dictionary<string, string>))
            {
                Dictionary<string, string> _diction = formats as Dictionary<string, string>;
                var _lVal = value.ToString();
                string _typeFormat = null;
                // The dictionary maps the value's text to the text actually written. A value with
                // no key writes nothing.
                _diction.TryGetValue(_lVal, out _typeFormat);
                if (_typeFormat != null)
                    this[RowIndex, ColumnIndex] = _typeFormat;
            }
            else if (formats.GetType() == typeof(List<string>) && (formats as List<string>).Any(x => value.ToString().IsEquals(x)))
                this[RowIndex, ColumnIndex] = value;
            else if (formats is string)
                SetCellValueFormat(value, (string)formats);

        }
        public void TrySetValue(object value, object formats = null)
        {
            SetCurrent(value, formats);
        }
        public void TrySetValueByName(string colName, object value, object formats = null)
        {
            // An unknown header leaves both the cursor and the sheet unchanged.
            var columnIndex = GetIndexByName(colName);
            if (columnIndex != null)
            {
                ColumnIndex = columnIndex.Value;
                TrySetValue(value, formats);
            }
        }
        public void SetCellByNameStyle(string colName, string sFormat)
        {

            var columnIndex = GetIndexByName(colName);
            if (columnIndex != null)
            {
                // Formats the cell at the current RowIndex only, and also moves ColumnIndex to
                // that column.
                var cell = GetCell(RowIndex, columnIndex.Value);
                ColumnIndex = columnIndex.Value;
                if (cell != null)
                    cell.NumberFormat = sFormat;
            }
        }
        public void SetCellValue(object value)
        {
            // Writes at the cursor with no header lookup, so ColumnIndex must already be set.
            this[this.RowIndex, ColumnIndex] = value;
        }

        public Cell GetCellByName(string colName)
        {
            // Unlike the other name-based methods, this lookup leaves ColumnIndex unchanged.
            var columnIndex = GetIndexByName(colName);
            if (columnIndex != null)
                return GetCell(RowIndex, columnIndex.Value);
            return null;
        }
    }
}
