/*
 * Wraps a spreadsheet application driven over COM so callers can read, write and format one
 * worksheet at a time using zero-based row and column indexes. Each constructor either opens an
 * existing file or creates a new workbook, then selects the first sheet through SheetIndex. Every
 * cell, array and formatting call works on that selected sheet. Block operations share one cached
 * Range built by getRange, which is rebuilt only when the requested coordinates change. Dispose
 * ends the session: by default it closes the workbook, quits and kills the application process,
 * then releases the COM objects.
 */
namespace GkhImport.ImportCore.FormatHandler
{
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;

    public class ExcelInteropWorker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Application xlApp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Workbook xlWorkbook;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Worksheet xlWorkSheet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Range xlRange;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int[] rangeCoord = new int[4];

        public ExcelInteropWorker(string filePath, bool ReadOnly = false)
        {
            // Starts a fresh spreadsheet application through its COM class id instead of attaching
            // to a running one; where the runtime has no COM activation (Mono), the Application class itself.
            Type type;
            try { type = Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")); }
            catch (PlatformNotSupportedException) { type = typeof(Application); }
            xlApp = (Application)Activator.CreateInstance(type);
            xlApp.UserControl = true;
            xlApp.DisplayAlerts = false;
            if (filePath != null)
            {
                // Resolves a relative path against this process's current directory before the
                // path is handed to the application.
                filePath = Path.GetFullPath(filePath);
                try
                {
                    xlWorkbook = xlApp.Workbooks.Open(filePath, Type.Missing, ReadOnly, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                catch
                {
                    // If opening fails, the just-started application is quit and released before
                    // the exception is rethrown, so no instance is left running without an owner.
                    xlApp.Quit();
                    Marshal.FinalReleaseComObject(xlApp);
                    throw;
                }
                // Selecting sheet 0 also fills RowsCount and ColumnsCount from its used range.
                // With a null path there is no workbook yet, so this step is left to the other
                // constructor.
                SheetIndex = 0;
            }
        }

        public ExcelInteropWorker(int sheetsCount) : this(null, false)
        {
            // Set before Workbooks.Add, because the setting applies to workbooks created after it.
            xlApp.SheetsInNewWorkbook = sheetsCount;
            xlWorkbook = xlApp.Workbooks.Add(Type.Missing);
            SheetIndex = 0;
        }

        public void Dispose(bool KillProcess = true)
        {
            rangeCoord = null;
            xlApp.Visible = true;
            // The application's window handle is matched against each process's main window handle
            // to find the process to kill.
            IntPtr hwnd = (IntPtr)xlApp.Hwnd;
            Process info = Array.Find(Process.GetProcesses(), x => x.MainWindowHandle == hwnd);
            if (KillProcess)
            {
                xlApp.Visible = false;
                ((_Workbook)xlWorkbook).Close(false, Type.Missing, Type.Missing);
                xlApp.Workbooks.Close();
                xlApp.Quit();
                info?.Kill();
            }
            if (xlRange != null)
            {
                Marshal.FinalReleaseComObject(xlRange);
            }
            Marshal.FinalReleaseComObject(xlWorkSheet);
            Marshal.FinalReleaseComObject(xlWorkbook);
            Marshal.FinalReleaseComObject(xlApp);
            GC.Collect();
        }

        public object this[int rowIndex, int columnIndex]
        {
            get
            {
                // Both indexes are zero-based and are shifted by one for the sheet's one-based
                // Cells.
                return xlWorkSheet.Cells[rowIndex + 1, columnIndex + 1].Value2;
            }
            set
            {
                xlWorkSheet.Cells[rowIndex + 1, columnIndex + 1].Value2 = value;
            }
        }

        public object[,] GetArray(int rowIndex, int columnIndex, int rowsCount, int columnsCount)
        {
            // For example, GetArray(0, 0, 2, 3) reads A1:C2 and returns a 2x3 array.
            getRange(rowIndex, columnIndex, rowsCount, columnsCount);
            return getArray(xlRange);
        }

        public object[,] GetArray(int rowsCount, int columnsCount) => 
            GetArray(0, 0, rowsCount, columnsCount);

        public object[,] GetArray()
        {
            // The array covers only the used range, so index [0,0] is that range's top-left cell,
            // which need not be A1.
            Range usedRange = xlWorkSheet.UsedRange;
            return getArray(usedRange);
        }

        public void SetArray(int rowIndex, int columnIndex, object[,] array)
        {
            // The target range is sized from the array's own dimensions, starting at the given
            // zero-based cell.
            getRange(rowIndex, columnIndex, array.GetLength(0), array.GetLength(1));
            xlRange.set_Value(XlRangeValueDataType.xlRangeValueDefault, array);
        }

        public void SetArray(object[,] array)
        {
            SetArray(0, 0, array);
        }

        public bool Visible
        {
            get
            {
                return xlApp.Visible;
            }
            set
            {
                xlApp.Visible = value;
            }
        }

        public int SheetIndex
        {
            get
            {
                return xlWorkSheet.Index - 1;
            }
            set
            {
                // Converts the zero-based index to the collection's one-based index.
                xlWorkSheet = xlWorkbook.Sheets[value + 1];
                // An impossible cached count makes the next getRange build a range on this sheet.
                rangeCoord[2] = -1;
                Range usedRange = xlWorkSheet.UsedRange;
                // These counts are taken once, when the sheet is selected, and are not refreshed
                // by later writes.
                ColumnsCount = usedRange.Columns.Count;
                RowsCount = usedRange.Rows.Count;
            }
        }

        public string SheetName
        {
            get
            {
                return xlWorkSheet.Name;
            }
            set
            {
                // Names are cut to 31 characters, the limit on sheet names; a 40-character name
                // keeps its first 31.
                if (value.Length > 0x1f)
                {
                    value = value.Substring(0, 0x1f);
                }
                xlWorkSheet.Name = value;
            }
        }

        public int SheetsCount =>
            xlWorkbook.Sheets.Count;

        public int ColumnsCount { get; private set; }

        public int RowsCount { get; private set; }

        public void AutoFitColumns()
        {
            xlWorkSheet.Columns.AutoFit();
        }

        public void SetSheetCellFormat()
        {
            // The "@" format makes every cell on the sheet text, so later values are stored as
            // typed rather than converted.
            xlWorkSheet.Cells.NumberFormat = "@";
        }

        public void Merge(int rowIndex, int columnIndex, int rowsCount, int columnsCount)
        {
            getRange(rowIndex, columnIndex, rowsCount, columnsCount);
            // A 1x1 block is not merged, but it still receives the alignment below.
            if ((rowsCount > 1) || (columnsCount > 1))
            {
                xlRange.Merge(Type.Missing);
            }
            xlRange.Style.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            xlRange.Style.VerticalAlignment = XlVAlign.xlVAlignCenter;
        }

        public void SetBorder(int rowIndex, int columnIndex, int rowsCount, int columnsCount)
        {
            getRange(rowIndex, columnIndex, rowsCount, columnsCount);
            Borders borders = xlRange.Borders;
            borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlContinuous;
            borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
            borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
            borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
            borders.Weight = 2;
        }

        public void SetFont(int rowIndex, int columnIndex, int fontSize, bool bold)
        {
            getRange(rowIndex, columnIndex, 1, 1);
            xlRange.Font.Bold = bold;
            // Passing -1 as fontSize changes only the bold setting and keeps the current size.
            if (fontSize != -1)
            {
                xlRange.Font.Size = fontSize;
            }
        }

        private void getRange(int rowIndex, int columnIndex, int rowsCount, int columnsCount)
        {
            // Any difference from the cached coordinates triggers a rebuild. An identical request
            // reuses xlRange without further COM calls.
            if ((((rowIndex != rangeCoord[0]) || (columnIndex != rangeCoord[1])) || (rowsCount != rangeCoord[2])) || (columnsCount != rangeCoord[3]))
            {
                rangeCoord[0] = rowIndex;
                rangeCoord[1] = columnIndex;
                rangeCoord[2] = rowsCount;
                rangeCoord[3] = columnsCount;
                rowIndex++;
                columnIndex++;
                if ((rowsCount == 1) && (columnsCount == 1))
                {
                    // A single cell is taken directly, without building a two-corner range.
                    xlRange = (Range)xlWorkSheet.Cells[rowIndex, columnIndex];
                }
                else
                {
                    object cell1 = xlWorkSheet.Cells[rowIndex, columnIndex];
                    // The opposite corner is offset by the counts minus one. For getRange(1, 2, 3,
                    // 4), the corners are Cells[2,3] and Cells[4,6], which gives C2:F4.
                    object cell2 = xlWorkSheet.Cells[rowIndex + (rowsCount - 1), columnIndex + (columnsCount - 1)];
                    xlRange = (Range)xlWorkSheet.Range[cell1, cell2];
                }
            }
        }

        private object[,] getArray(Range range)
        {
            // The dimensions are read from the range itself, so they also fit a used range that
            // does not start at A1.
            int rowsCount = range.Rows.Count;
            int columnsCount = range.Columns.Count;
            object value2 = range.Value2;
            object[,] values = value2 as object[,];
            if (values == null)
            {
                return new object[,] { { value2 } };
            }
            object[,] destinationArray = new object[rowsCount, columnsCount];
            // Value2 of a multi-cell range is a 1-based array; Array.Copy walks both arrays in
            // row-major order by element count, so the result is the same grid rebased to 0. A
            // single cell yields a scalar, which is wrapped in a 1x1 array above.
            Array.Copy(values, destinationArray, rowsCount * columnsCount);
            return destinationArray;
        }
    }
}
