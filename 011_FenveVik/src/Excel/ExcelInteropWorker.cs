using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace FenveVik.Excel
{
    /// <summary>
    /// A workbook (.xls or .xlsx) read through NPOI with one current sheet. Cell indexes are 0-based
    /// (0,0 is A1); GetRangeValues gives a 1-based array, as a spreadsheet range's values come.
    /// Values are double, DateTime (numbers in a date format), string, bool, an error's text (#N/A),
    /// or DBNull.Value for an empty cell.
    /// </summary>
    public class ExcelInteropWorker : IDisposable
    {
        private string _filePath;
        private readonly IWorkbook _workbook;
        private ISheet _sheet;

        /// <summary>
        /// Null makes a new workbook with one sheet. A file is read whole, so it stays unlocked
        /// until Save writes it back.
        /// </summary>
        public ExcelInteropWorker(string filePath)
        {
            _filePath = filePath;
            if (filePath == null)
            {
                _workbook = new XSSFWorkbook();
                _workbook.CreateSheet();
            }
            else
                using (var stream = new MemoryStream(File.ReadAllBytes(filePath)))
                    _workbook = WorkbookFactory.Create(stream);
            SheetIndex = 0;
        }

        public int SheetsCount => _workbook.NumberOfSheets;

        public int SheetIndex
        {
            get => _workbook.GetSheetIndex(_sheet);
            set => _sheet = _workbook.GetSheetAt(value);
        }

        public string SheetName
        {
            get => _sheet.SheetName;
            set => _workbook.SetSheetName(SheetIndex, value);
        }

        /// <summary>
        /// Rows and columns from A1 to the last that hold a cell.
        /// </summary>
        public int RowsCount => _sheet.PhysicalNumberOfRows == 0 ? 0 : _sheet.LastRowNum + 1;

        public int ColumnsCount => _sheet.Cast<IRow>().Select(p => (int)p.LastCellNum).DefaultIfEmpty(0).Max();

        public object this[int rowIndex, int columnIndex]
        {
            get => GetValue(GetCell(rowIndex, columnIndex), true);
            set => SetValue(rowIndex, columnIndex, value, false);
        }

        private ICell GetCell(int rowIndex, int columnIndex) => _sheet.GetRow(rowIndex)?.GetCell(columnIndex);

        /// <summary>
        /// calcFormula false gives a formula's text ("=A1*2") instead of its last computed value.
        /// </summary>
        private static object GetValue(ICell cell, bool calcFormula)
        {
            if (cell == null)
                return DBNull.Value;
            if (!calcFormula && cell.CellType == CellType.Formula)
                return "=" + cell.CellFormula;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Error:
                    return FormulaError.ForInt(cell.ErrorCellValue).String;
                default:
                    return DBNull.Value;
            }
        }

        /// <summary>
        /// Null or DBNull empties the cell (its format stays). asFormula writes text starting with
        /// "=" as a formula.
        /// </summary>
        private void SetValue(int rowIndex, int columnIndex, object value, bool asFormula)
        {
            if (value == null || value == DBNull.Value)
            {
                GetCell(rowIndex, columnIndex)?.SetBlank();
                return;
            }
            IRow row = _sheet.GetRow(rowIndex) ?? _sheet.CreateRow(rowIndex);
            ICell cell = row.GetCell(columnIndex) ?? row.CreateCell(columnIndex);
            TypeCode code = Convert.GetTypeCode(value);
            if (asFormula && value is string formula && formula.StartsWith("="))
                cell.SetCellFormula(formula.Substring(1));
            else if (value is bool b)
                cell.SetCellValue(b);
            else if (value is DateTime date)
                cell.SetCellValue(date);
            else if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                cell.SetCellValue(Convert.ToDouble(value));
            else
                cell.SetCellValue(value.ToString());
        }

        public object GetRangeValue(string range) => GetRangeValues(range)[1, 1];

        public object[,] GetRangeValues(string range) => GetRangeValues(range, true);

        /// <summary>
        /// The values of a range such as "A8:Z1007" in an array sized to it, from [1,1].
        /// </summary>
        public object[,] GetRangeValues(string range, bool calcFormula)
        {
            var address = CellRangeAddress.ValueOf(range);
            var values = (object[,])Array.CreateInstance(typeof(object),
                new[] { address.LastRow - address.FirstRow + 1, address.LastColumn - address.FirstColumn + 1 }, new[] { 1, 1 });
            Fill(values);
            for (int r = address.FirstRow; r <= Math.Min(address.LastRow, _sheet.LastRowNum); r++)
            {
                IRow row = _sheet.GetRow(r);
                if (row == null)
                    continue;
                foreach (ICell cell in row.Cells.Where(p => p.ColumnIndex >= address.FirstColumn && p.ColumnIndex <= address.LastColumn))
                    values[r - address.FirstRow + 1, cell.ColumnIndex - address.FirstColumn + 1] = GetValue(cell, calcFormula);
            }
            return values;
        }

        /// <summary>
        /// Writes the array (of any lower bounds) from the range's top left cell.
        /// </summary>
        public void SetArray(string range, object[,] array, bool asFormula = false)
        {
            var address = CellRangeAddress.ValueOf(range);
            for (int i = array.GetLowerBound(0); i <= array.GetUpperBound(0); i++)
            {
                int rowIndex = address.FirstRow + i - array.GetLowerBound(0);
                IRow row = _sheet.GetRow(rowIndex);
                for (int j = array.GetLowerBound(1); j <= array.GetUpperBound(1); j++)
                {
                    int columnIndex = address.FirstColumn + j - array.GetLowerBound(1);
                    // Nothing to empty where no cell exists.
                    if (!(array[i, j] == null || array[i, j] == DBNull.Value) || row?.GetCell(columnIndex) != null)
                        SetValue(rowIndex, columnIndex, array[i, j], asFormula);
                }
            }
        }

        private static void Fill(object[,] values)
        {
            for (int i = values.GetLowerBound(0); i <= values.GetUpperBound(0); i++)
                for (int j = values.GetLowerBound(1); j <= values.GetUpperBound(1); j++)
                    values[i, j] = DBNull.Value;
        }

        /// <summary>
        /// The current sheet from A1 to RowsCount x ColumnsCount, 0-based.
        /// </summary>
        public object[,] GetArray()
        {
            var values = new object[RowsCount, ColumnsCount];
            Fill(values);
            foreach (IRow row in _sheet)
                foreach (ICell cell in row.Cells)
                    values[cell.RowIndex, cell.ColumnIndex] = GetValue(cell, true);
            return values;
        }

        public string GetNumberFormat(int rowIndex, int columnIndex) =>
            GetCell(rowIndex, columnIndex)?.CellStyle.GetDataFormatString() ?? "General";

        /// <summary>
        /// The cell's kind: Numeric, String, Formula, Boolean, Error or Blank.
        /// </summary>
        public string GetCellType(int rowIndex, int columnIndex) =>
            (GetCell(rowIndex, columnIndex)?.CellType ?? CellType.Blank).ToString();

        /// <summary>
        /// Adds sheets at the end; none for count 0 or less.
        /// </summary>
        public void CreateWorksheets(int count)
        {
            for (int i = 0; i < count; i++)
                _workbook.CreateSheet();
        }

        /// <summary>
        /// Writes the workbook back to the file it was read from.
        /// </summary>
        public void Save()
        {
            using (var stream = File.Create(_filePath))
                _workbook.Write(stream, true);
        }

        /// <summary>
        /// Shows the file in the program the system opens spreadsheets with. A new workbook is first
        /// saved to a temporary file. Without such a program the file stays where it is.
        /// </summary>
        public void OpenApplication()
        {
            if (_filePath == null)
            {
                _filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
                Save();
            }
            try
            {
                Process.Start(_filePath);
            }
            catch (Win32Exception)
            {
            }
        }

        public void Dispose()
        {
            _workbook.Close();
        }
    }
}
