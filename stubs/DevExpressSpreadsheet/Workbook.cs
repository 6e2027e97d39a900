// Stand-in for DevExpress.Spreadsheet (not to be had here): Workbook and IWorkbook as FenveVik's
// ExcelInteropWorkerX and ExcelInteropWorkerSheet use them, on an NPOI workbook (.xls or .xlsx).
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;

namespace DevExpress.Spreadsheet
{
    /// <summary>
    /// Named as a field type by ExcelInteropWorkerSheet.
    /// </summary>
    public interface IWorkbook : IDisposable
    {
    }

    public class Workbook : IWorkbook
    {
        private NPOI.SS.UserModel.IWorkbook book;

        private readonly List<Worksheet> worksheets = new List<Worksheet>();

        private readonly Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();

        public IList<Worksheet> Worksheets => worksheets.AsReadOnly();

        /// <summary>
        /// Reads the whole file, so it is not kept open or locked.
        /// </summary>
        public void LoadDocument(string fileName)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
                book = WorkbookFactory.Create(stream);
            worksheets.Clear();
            styles.Clear();
            for (int i = 0; i < book.NumberOfSheets; i++)
                worksheets.Add(new Worksheet(this, book.GetSheetAt(i)));
        }

        /// <summary>
        /// Writes in the format the workbook was read in, whatever the file's extension.
        /// </summary>
        public void SaveDocument(string fileName)
        {
            using (var stream = File.Create(fileName))
                book.Write(stream, true);
        }

        /// <summary>
        /// A copy of the style with another number format, one per style and format.
        /// </summary>
        internal ICellStyle StyleWithFormat(ICellStyle style, string format)
        {
            string key = style.Index + "|" + format;
            if (!styles.TryGetValue(key, out var result))
            {
                result = book.CreateCellStyle();
                result.CloneStyleFrom(style);
                result.DataFormat = book.CreateDataFormat().GetFormat(format);
                styles[key] = result;
            }
            return result;
        }

        public void Dispose()
        {
            book?.Close();
        }
    }
}
