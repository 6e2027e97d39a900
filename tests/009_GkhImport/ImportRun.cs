using System;
using System.Globalization;
using System.IO;
using System.Threading;
using GkhImport;
using GkhImport.FormSetting;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Tests.GkhImport009
{
    /// <summary>
    /// Runs an import the way the import screen does (ImportBase.Create for the ImportType, then
    /// Import) on a working database copied from 010's build, and builds the small workbooks the
    /// tests read.
    /// </summary>
    internal static class ImportRun
    {
        /// <summary>
        /// A fresh program folder with its database as the current directory; the culture is the
        /// program's users' (decimal comma, Russian month names).
        /// </summary>
        public static AppDir NewApp()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            var app = new AppDir().WithDatabase();
            Environment.CurrentDirectory = app.Path;
            CloseDatabase();
            return app;
        }

        /// <summary>
        /// The program keeps one database connection per process (FenveVik.Global); each test
        /// closes it so that the next test opens its own database.
        /// </summary>
        public static void CloseDatabase()
        {
            FenveVik.Global.DBConnection?.Dispose();
            FenveVik.Global.DBConnection = null;
        }

        public static void Import(ImportType importType, string file, ImportSettingBase setting = null)
        {
            try
            {
                using (var form = ImportBase.Create(importType, setting))
                    form.Import(file, null);
            }
            finally
            {
                CloseDatabase();
            }
        }

        public static ISheet Sheet(IWorkbook workbook, string name) => workbook.GetSheet(name) ?? workbook.CreateSheet(name);

        /// <summary>
        /// Writes the values into the row from column 0 (numbers as numbers, dates as dates, null
        /// skipped).
        /// </summary>
        public static void Row(ISheet sheet, int rowIndex, params object[] values) => Row(sheet, rowIndex, 0, values);

        public static void Row(ISheet sheet, int rowIndex, int firstColumn, params object[] values)
        {
            IRow row = sheet.GetRow(rowIndex) ?? sheet.CreateRow(rowIndex);
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == null) continue;
                ICell cell = row.GetCell(firstColumn + i) ?? row.CreateCell(firstColumn + i);
                if (values[i] is string s) cell.SetCellValue(s);
                else if (values[i] is DateTime d)
                {
                    cell.SetCellValue(d);
                    var style = sheet.Workbook.CreateCellStyle();
                    style.DataFormat = sheet.Workbook.CreateDataFormat().GetFormat("dd.mm.yyyy");
                    cell.CellStyle = style;
                }
                else cell.SetCellValue(Convert.ToDouble(values[i]));
            }
        }

        public static string Save(IWorkbook workbook, AppDir app, string name)
        {
            string path = Path.Combine(app.Path, name);
            using (var stream = File.Create(path)) workbook.Write(stream);
            return path;
        }

        public static IWorkbook NewWorkbook() => new XSSFWorkbook();
    }
}
