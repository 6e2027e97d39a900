// Stand-in for DevExpress.Spreadsheet (not to be had here): Worksheet, its rows and ranges as
// FenveVik's ExcelInteropWorkerSheet uses them, on an NPOI sheet. Indexes are 0-based.
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace DevExpress.Spreadsheet
{
    public class Worksheet
    {
        internal readonly Workbook Workbook;

        internal readonly ISheet Sheet;

        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            Range = new RangeProvider(this);
            Rows = new RowCollection(sheet);
        }

        public string Name => Sheet.SheetName;

        public RangeProvider Range { get; }

        public RowCollection Rows { get; }

        /// <summary>
        /// The whole sheet; its indexer gives any cell.
        /// </summary>
        public Range Cells => Range.FromLTRB(0, 0, Sheet.Workbook.SpreadsheetVersion.LastColumnIndex, Sheet.Workbook.SpreadsheetVersion.LastRowIndex);

        /// <summary>
        /// Null for a cell that does not exist or holds nothing.
        /// </summary>
        public CellValue GetCellValue(int columnIndex, int rowIndex)
        {
            var cell = Sheet.GetRow(rowIndex)?.GetCell(columnIndex);
            return cell == null || cell.CellType == CellType.Blank ? null : new CellValue(cell);
        }

        /// <summary>
        /// From A1 to the last row and column that hold a cell (A1 alone on an empty sheet).
        /// </summary>
        public Range GetUsedRange()
        {
            int lastColumn = Sheet.Cast<IRow>().Select(r => (int)r.LastCellNum).DefaultIfEmpty(0).Max() - 1;
            return Range.FromLTRB(0, 0, System.Math.Max(lastColumn, 0), Rows.LastUsedIndex < 0 ? 0 : Rows.LastUsedIndex);
        }
    }

    public class RangeProvider
    {
        private readonly Worksheet worksheet;

        internal RangeProvider(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// A cell or range by its A1 reference ("B2", "A1:C10").
        /// </summary>
        public Range this[string reference]
        {
            get
            {
                var address = CellRangeAddress.ValueOf(reference);
                return FromLTRB(address.FirstColumn, address.FirstRow, address.LastColumn, address.LastRow);
            }
        }

        public Range FromLTRB(int left, int top, int right, int bottom)
        {
            return new Range(worksheet, top, left, bottom, right);
        }
    }

    public class RowCollection
    {
        private readonly ISheet sheet;

        internal RowCollection(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// -1 on a sheet without rows.
        /// </summary>
        public int LastUsedIndex => sheet.PhysicalNumberOfRows == 0 ? -1 : sheet.LastRowNum;

        /// <summary>
        /// Moves the row at index and all below it one row down.
        /// </summary>
        public void Insert(int index)
        {
            if (index <= LastUsedIndex)
                sheet.ShiftRows(index, sheet.LastRowNum, 1);
        }

        /// <summary>
        /// Deletes the row at index and moves the rows below it one row up.
        /// </summary>
        public void Remove(int index)
        {
            var row = sheet.GetRow(index);
            if (row != null)
                sheet.RemoveRow(row);
            if (index < LastUsedIndex)
                sheet.ShiftRows(index + 1, sheet.LastRowNum, -1);
        }
    }
}
