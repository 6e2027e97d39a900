using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;

namespace FenveVik.Excel
{
    /// <summary>
    /// A workbook read from a file (a template or an export), each sheet wrapped once as an
    /// ExcelInteropWorkerSheet, so a sheet's cursor keeps its place between uses. SaveTo writes the
    /// workbook to another file; the file read is left as it was.
    /// </summary>
    public class ExcelInteropWorkerX : IEnumerable<ExcelInteropWorkerSheet>, IDisposable
    {
        private readonly Workbook _workbook = new Workbook();
        private readonly List<ExcelInteropWorkerSheet> _sheets;

        public ExcelInteropWorkerX(string fileName)
        {
            _workbook.LoadDocument(fileName);
            _sheets = _workbook.Worksheets.Select(p => new ExcelInteropWorkerSheet(this, p)).ToList();
        }

        public ExcelInteropWorkerSheet this[int index] => _sheets[index];

        /// <summary>
        /// Null when no sheet has that name. Names compare without regard to case, as sheet names do.
        /// </summary>
        public ExcelInteropWorkerSheet this[string sheetName] => _sheets.FirstOrDefault(p => IsName(p, sheetName));

        /// <summary>
        /// -1 when no sheet has that name.
        /// </summary>
        public int GetSheetIndex(string sheetName) => _sheets.FindIndex(p => IsName(p, sheetName));

        private static bool IsName(ExcelInteropWorkerSheet sheet, string sheetName) =>
            string.Equals(sheet.SheetName, sheetName, StringComparison.OrdinalIgnoreCase);

        public List<string> SheetsNameList => _sheets.Select(p => p.SheetName).ToList();

        public void SaveTo(string fileName) => _workbook.SaveDocument(fileName);

        public IEnumerator<ExcelInteropWorkerSheet> GetEnumerator() => _sheets.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose() => _workbook.Dispose();
    }
}
