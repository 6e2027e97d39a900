// Stand-in for DevExpress.Spreadsheet (not to be had here): Range, Cell and CellValue as FenveVik's
// ExcelInteropWorkerSheet uses them, on NPOI cells. Indexes are 0-based.
using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace DevExpress.Spreadsheet
{
    public class Range
    {
        private readonly Worksheet worksheet;

        internal Range(Worksheet worksheet, int top, int left, int bottom, int right)
        {
            this.worksheet = worksheet;
            TopRowIndex = top;
            LeftColumnIndex = left;
            BottomRowIndex = bottom;
            RightColumnIndex = right;
        }

        public int TopRowIndex { get; }

        public int LeftColumnIndex { get; }

        public int BottomRowIndex { get; }

        public int RightColumnIndex { get; }

        public int RowCount => BottomRowIndex - TopRowIndex + 1;

        public int ColumnCount => RightColumnIndex - LeftColumnIndex + 1;

        /// <summary>
        /// A cell by its row and column inside the range.
        /// </summary>
        public Cell this[int rowOffset, int columnOffset] => new Cell(worksheet, TopRowIndex + rowOffset, LeftColumnIndex + columnOffset);

        /// <summary>
        /// "A1" for one cell, "A1:C10" for more.
        /// </summary>
        public string GetReferenceA1()
        {
            string first = new CellReference(TopRowIndex, LeftColumnIndex).FormatAsString();
            return RowCount == 1 && ColumnCount == 1 ? first : first + ":" + new CellReference(BottomRowIndex, RightColumnIndex).FormatAsString();
        }

        /// <summary>
        /// The cells of the range that exist in the sheet, row by row.
        /// </summary>
        public IEnumerable<Cell> ExistingCells
        {
            get
            {
                ISheet sheet = worksheet.Sheet;
                for (int r = TopRowIndex; r <= Math.Min(BottomRowIndex, sheet.LastRowNum); r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null)
                        continue;
                    foreach (ICell cell in row.Cells)
                        if (cell.ColumnIndex >= LeftColumnIndex && cell.ColumnIndex <= RightColumnIndex)
                            yield return new Cell(worksheet, r, cell.ColumnIndex);
                }
            }
        }
    }

    public class Cell
    {
        private readonly Worksheet worksheet;

        internal Cell(Worksheet worksheet, int rowIndex, int columnIndex)
        {
            this.worksheet = worksheet;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        private ICell Find() => worksheet.Sheet.GetRow(RowIndex)?.GetCell(ColumnIndex);

        private ICell FindOrCreate()
        {
            IRow row = worksheet.Sheet.GetRow(RowIndex) ?? worksheet.Sheet.CreateRow(RowIndex);
            return row.GetCell(ColumnIndex) ?? row.CreateCell(ColumnIndex);
        }

        public CellValue Value => new CellValue(Find());

        /// <summary>A leading '=' is optional, as in the sheet's formula bar.</summary>
        public string Formula
        {
            set => FindOrCreate().SetCellFormula(value.TrimStart('='));
        }

        /// <summary>
        /// Null empties the cell (its format stays). Numbers are stored as numbers, a DateTime as a
        /// date (shown dd.MM.yyyy when the cell has no date format yet), anything else as its text.
        /// </summary>
        public void SetValue(object value)
        {
            if (value == null)
            {
                Find()?.SetBlank();
                return;
            }
            ICell cell = FindOrCreate();
            TypeCode code = Convert.GetTypeCode(value);
            if (value is bool b)
                cell.SetCellValue(b);
            else if (value is DateTime date)
            {
                cell.SetCellValue(date);
                if (!DateUtil.IsCellDateFormatted(cell))
                    NumberFormat = "dd.MM.yyyy";
            }
            else if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                cell.SetCellValue(Convert.ToDouble(value));
            else
                cell.SetCellValue(value.ToString());
        }

        public string NumberFormat
        {
            get => Find()?.CellStyle.GetDataFormatString() ?? "General";
            set
            {
                ICell cell = FindOrCreate();
                cell.CellStyle = worksheet.Workbook.StyleWithFormat(cell.CellStyle, value);
            }
        }
    }

    public class CellValue
    {
        private readonly ICell cell;

        internal CellValue(ICell cell)
        {
            this.cell = cell;
        }

        /// <summary>
        /// double, DateTime (numbers in a date format), string, bool, the error's text (#N/A...)
        /// or null; a formula gives its last computed value.
        /// </summary>
        public object ToObject()
        {
            if (cell == null)
                return null;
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
                    return null;
            }
        }
    }
}
