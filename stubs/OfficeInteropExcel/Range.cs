// Stand-in for Microsoft.Office.Interop.Excel (Excel over COM is not to be had here): Worksheet,
// Range and its formatting as 009's ExcelInteropWorker uses them, on NPOI sheets. Row and column
// numbers are 1-based, as the caller gives them.
using System;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlRangeValueDataType { xlRangeValueDefault }

    public enum XlHAlign { xlHAlignLeft }

    public enum XlVAlign { xlVAlignCenter }

    public enum XlBordersIndex { xlEdgeLeft, xlEdgeTop, xlEdgeBottom, xlEdgeRight }

    public enum XlLineStyle { xlContinuous }

    public class Worksheet
    {
        internal readonly Workbook Workbook;

        internal readonly ISheet Sheet;

        /// <summary>
        /// The style new cells get once the whole sheet has been given a number format.
        /// </summary>
        internal ICellStyle NewCellStyle;

        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
        }

        public int Index => Sheet.Workbook.GetSheetIndex(Sheet) + 1;

        public string Name
        {
            get => Sheet.SheetName;
            set => Sheet.Workbook.SetSheetName(Index - 1, value);
        }

        /// <summary>
        /// The whole sheet: Cells[row, column] is one cell, Range[cell1, cell2] the block between two.
        /// </summary>
        public Range Cells => new Range(this, 0, 0, Sheet.Workbook.SpreadsheetVersion.LastRowIndex, Sheet.Workbook.SpreadsheetVersion.LastColumnIndex);

        public Range Range => Cells;

        public Range Columns => Cells.Columns;

        /// <summary>
        /// From the first to the last row and column that hold a cell (A1 alone on an empty sheet).
        /// </summary>
        public Range UsedRange
        {
            get
            {
                var rows = Sheet.Cast<IRow>().Where(p => p.LastCellNum > 0).ToList();
                if (rows.Count == 0)
                    return new Range(this, 0, 0, 0, 0);
                return new Range(this, rows.Min(p => p.RowNum), rows.Min(p => p.FirstCellNum), rows.Max(p => p.RowNum), rows.Max(p => p.LastCellNum) - 1);
            }
        }
    }

    public class Range
    {
        private readonly Worksheet worksheet;

        private readonly int top, left, bottom, right;

        private readonly int? count;

        internal Range(Worksheet worksheet, int top, int left, int bottom, int right, int? count = null)
        {
            this.worksheet = worksheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
            this.count = count;
        }

        /// <summary>
        /// [row, column] (1-based, from the range's first cell) gives one cell; [range1, range2]
        /// the block from the first cell of range1 to the last of range2.
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (RowIndex is Range from && ColumnIndex is Range to)
                    return new Range(worksheet, from.top, from.left, to.bottom, to.right);
                int row = top + Convert.ToInt32(RowIndex) - 1, column = left + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(worksheet, row, column, row, column);
            }
        }

        public Range Rows => new Range(worksheet, top, left, bottom, right, bottom - top + 1);

        public Range Columns => new Range(worksheet, top, left, bottom, right, right - left + 1);

        /// <summary>
        /// Rows of Rows, columns of Columns, cells otherwise.
        /// </summary>
        public int Count => count ?? (bottom - top + 1) * (right - left + 1);

        /// <summary>
        /// One cell's value, or a 1-based array for more cells. Numbers (dates too) are double.
        /// Setting takes one value for every cell or an array written from the first cell.
        /// </summary>
        public object Value2
        {
            get
            {
                if (top == bottom && left == right)
                    return GetValue(Find(top, left));
                var values = (object[,])Array.CreateInstance(typeof(object), new[] { bottom - top + 1, right - left + 1 }, new[] { 1, 1 });
                for (int r = top; r <= Math.Min(bottom, worksheet.Sheet.LastRowNum); r++)
                    for (int c = left; c <= right; c++)
                        values[r - top + 1, c - left + 1] = GetValue(Find(r, c));
                return values;
            }
            set
            {
                if (value is object[,] array)
                {
                    for (int i = 0; i < array.GetLength(0); i++)
                        for (int j = 0; j < array.GetLength(1); j++)
                            SetValue(top + i, left + j, array[i + array.GetLowerBound(0), j + array.GetLowerBound(1)]);
                }
                else
                    ForEachCell(false, (r, c) => SetValue(r, c, value));
            }
        }

        public void set_Value(XlRangeValueDataType RangeValueDataType, object value)
        {
            Value2 = value;
        }

        private ICell Find(int row, int column) => worksheet.Sheet.GetRow(row)?.GetCell(column);

        private ICell FindOrCreate(int row, int column)
        {
            IRow sheetRow = worksheet.Sheet.GetRow(row) ?? worksheet.Sheet.CreateRow(row);
            ICell cell = sheetRow.GetCell(column);
            if (cell == null)
            {
                cell = sheetRow.CreateCell(column);
                if (worksheet.NewCellStyle != null)
                    cell.CellStyle = worksheet.NewCellStyle;
            }
            return cell;
        }

        private static object GetValue(ICell cell)
        {
            switch (cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
            {
                case CellType.Numeric:
                    return cell.NumericCellValue;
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

        private void SetValue(int row, int column, object value)
        {
            if (value == null)
            {
                Find(row, column)?.SetBlank();
                return;
            }
            ICell cell = FindOrCreate(row, column);
            TypeCode code = Convert.GetTypeCode(value);
            if (value is bool b)
                cell.SetCellValue(b);
            else if (value is DateTime date)
                cell.SetCellValue(date);
            else if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                cell.SetCellValue(Convert.ToDouble(value));
            else
                cell.SetCellValue(value.ToString());
        }

        /// <summary>
        /// Every cell of the range; existingOnly skips those not made yet.
        /// </summary>
        private void ForEachCell(bool existingOnly, Action<int, int> action)
        {
            if (existingOnly)
            {
                foreach (ICell cell in worksheet.Sheet.Cast<IRow>().SelectMany(p => p.Cells).ToList())
                    if (cell.RowIndex >= top && cell.RowIndex <= bottom && cell.ColumnIndex >= left && cell.ColumnIndex <= right)
                        action(cell.RowIndex, cell.ColumnIndex);
                return;
            }
            for (int r = top; r <= bottom; r++)
                for (int c = left; c <= right; c++)
                    action(r, c);
        }

        internal void Restyle(string key, Action<ICellStyle> change, bool existingOnly = false)
        {
            ForEachCell(existingOnly, (r, c) =>
            {
                ICell cell = FindOrCreate(r, c);
                cell.CellStyle = worksheet.Workbook.Restyle(cell.CellStyle, key, change);
            });
        }

        /// <summary>
        /// On the whole sheet it applies to the cells there are and to every cell made later.
        /// </summary>
        public string NumberFormat
        {
            set
            {
                IWorkbook book = worksheet.Sheet.Workbook;
                Action<ICellStyle> change = p => p.DataFormat = book.CreateDataFormat().GetFormat(value);
                bool wholeSheet = bottom == book.SpreadsheetVersion.LastRowIndex && right == book.SpreadsheetVersion.LastColumnIndex;
                if (wholeSheet)
                    worksheet.NewCellStyle = worksheet.Workbook.Restyle(worksheet.NewCellStyle ?? book.GetCellStyleAt(0), "format " + value, change);
                Restyle("format " + value, change, wholeSheet);
            }
        }

        /// <summary>
        /// Widens each column that holds cells to fit its text.
        /// </summary>
        public void AutoFit()
        {
            int lastColumn = worksheet.Sheet.Cast<IRow>().Select(p => p.LastCellNum - 1).DefaultIfEmpty(-1).Max();
            for (int c = left; c <= Math.Min(right, lastColumn); c++)
                worksheet.Sheet.AutoSizeColumn(c);
        }

        public void Merge(object Across)
        {
            worksheet.Sheet.AddMergedRegion(new CellRangeAddress(top, bottom, left, right));
        }

        public Style Style => new Style(this);

        public Font Font => new Font(this, worksheet.Sheet.Workbook);

        public Borders Borders => new Borders(this, top, left, bottom, right);

        internal Range Edge(int top, int left, int bottom, int right) => new Range(worksheet, top, left, bottom, right);
    }

    /// <summary>
    /// Alignment given to the cells of the range.
    /// </summary>
    public class Style
    {
        private readonly Range range;

        internal Style(Range range)
        {
            this.range = range;
        }

        public XlHAlign HorizontalAlignment
        {
            set => range.Restyle("left", p => p.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left);
        }

        public XlVAlign VerticalAlignment
        {
            set => range.Restyle("middle", p => p.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center);
        }
    }

    public class Font
    {
        private readonly Range range;

        private readonly IWorkbook book;

        internal Font(Range range, IWorkbook book)
        {
            this.range = range;
            this.book = book;
        }

        public bool Bold
        {
            set => Change("bold " + value, p => p.IsBold = value);
        }

        public double Size
        {
            set => Change("size " + value, p => p.FontHeightInPoints = value);
        }

        /// <summary>
        /// A copy of the cell's font with one thing changed.
        /// </summary>
        private void Change(string key, Action<IFont> change)
        {
            range.Restyle(key, style =>
            {
                IFont old = style.GetFont(book), font = book.CreateFont();
                font.FontName = old.FontName;
                font.FontHeightInPoints = old.FontHeightInPoints;
                font.IsBold = old.IsBold;
                change(font);
                style.SetFont(font);
            });
        }
    }

    public class Borders
    {
        private readonly Range range;

        private readonly int top, left, bottom, right;

        internal Borders(Range range, int top, int left, int bottom, int right)
        {
            this.range = range;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
        }

        public Border this[XlBordersIndex Index]
        {
            get
            {
                switch (Index)
                {
                    case XlBordersIndex.xlEdgeLeft:
                        return new Border(range.Edge(top, left, bottom, left), "left", p => p.BorderLeft = BorderStyle.Thin);
                    case XlBordersIndex.xlEdgeTop:
                        return new Border(range.Edge(top, left, top, right), "top", p => p.BorderTop = BorderStyle.Thin);
                    case XlBordersIndex.xlEdgeBottom:
                        return new Border(range.Edge(bottom, left, bottom, right), "bottom", p => p.BorderBottom = BorderStyle.Thin);
                    default:
                        return new Border(range.Edge(top, right, bottom, right), "right", p => p.BorderRight = BorderStyle.Thin);
                }
            }
        }

        /// <summary>
        /// Only kept: the edges are drawn thin.
        /// </summary>
        public int Weight { get; set; }
    }

    public class Border
    {
        private readonly Range edge;

        private readonly string key;

        private readonly Action<ICellStyle> draw;

        internal Border(Range edge, string key, Action<ICellStyle> draw)
        {
            this.edge = edge;
            this.key = key;
            this.draw = draw;
        }

        /// <summary>
        /// xlContinuous draws a thin line along the edge.
        /// </summary>
        public XlLineStyle LineStyle
        {
            set => edge.Restyle("border " + key, draw);
        }
    }
}
