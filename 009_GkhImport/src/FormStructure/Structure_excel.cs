/*
 * Cursor-style readers over a spreadsheet, one cell at a time. Both keep RowIndex and ColumnIndex.
 * Next moves one column to the right and returns that cell, and Current reads without moving.
 * FillStructure opens the file and must run before any read or Dispose. The two classes differ in
 * the reader they wrap and its index order: [row, column] for ExcelInteropWorker and [column, row]
 * for XLSReader.
 */
using GkhImport.ImportCore.FormatHandler;
using FenveVik.Excel;
using ExcelInteropWorker = FenveVik.Excel.ExcelInteropWorker;

namespace GkhImport.FormStructure
{
    public class Structure_excelSequenceNPOI : IImportStructure
    {
        /// <summary>
        /// Set by FillStructure. Until then it is null, and every accessor below depends on it.
        /// </summary>
        public ExcelInteropWorker doc = null;

        public void FillStructure(string address)
        {
            doc = new ExcelInteropWorker(address);
        }

        public void Dispose()
        {
            doc.Dispose();
        }

        /// <summary>
        /// The sheet index is passed straight to the worker, so changing it switches which sheet
        /// later reads use.
        /// </summary>
        public int SheetIndex { get => doc.SheetIndex; set => doc.SheetIndex = value; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }

        /// <summary>
        /// ColumnIndex is increased before the read. With ColumnIndex at 2, Next returns the cell
        /// in column 3 and leaves the cursor there.
        /// </summary>
        public object Next()
        {
            ColumnIndex++;
            return Current();
        }

        public object Current()
        {
            var val = doc[RowIndex, ColumnIndex];
            return val;
        }

        public string CurrentNumberFormat()
        {
            return doc.GetNumberFormat(RowIndex, ColumnIndex);
        }

        public string GetCurrentCellType()
        {
            return doc.GetCellType(RowIndex, ColumnIndex);
        }

        /// <summary>
        /// Any exception from the worker is caught and null is returned instead, so a bad position
        /// reads as null and is not thrown.
        /// </summary>
        public object GetValue(int rowId, int colId)
        {
            object _object = null;
            try
            {
                _object = doc[rowId, colId];
            }
            catch { }
            return _object;
        }
    }

    class Structure_excelSequence : IImportStructure
    {
        public XLSReader doc { get; set; }
        public void FillStructure(string address)
        {
            doc = new XLSReader(address);
        }

        public void Dispose()
        {
            doc.Dispose();
        }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }

        /// <summary>
        /// The pre-increment advances the column, and the XLSReader indexer takes the column first.
        /// </summary>
        public object Next()
        {
            return doc[++ColumnIndex, RowIndex];
        }

        public object Current()
        {
            var val = doc[ColumnIndex, RowIndex];
            return val;

        }
    }
}
