/*
 * Drives the Excel tools of the Сервис screen on workbooks that the test writes into a fresh app
 * folder, which is also made the current directory. The tools are filling a template from the
 * database, generating the tariff formula script and comparing two workbooks. Each test builds its
 * input with Workbook and Set, runs one tool and reads the result back with Get. The ToolsControl
 * sits on a shown Form. Dispose closes the form, restores the directory and removes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ObmeVio.Controls;
using ObmeVio.Excel;
using ObmeVio.Excel.Comparer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J8: the Excel tools of the main window's "Сервис" screen on workbooks made by the test: a template filled from
    /// the program's database (ExcelMatching), the tariff formula script (ExcelMatchingTarif), the workbook
    /// comparison (ExcelComparer).
    /// </summary>
    public class ExcelToolsTests : IDisposable
    {
        private readonly AppDir app = new AppDir().WithDatabase();
        /// <summary>
        /// Saved so Dispose can restore the directory the test host started in.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly Form form = new Form();
        private readonly ToolsControl screen = new ToolsControl();

        public ExcelToolsTests()
        {
            // Relative paths used by the screen resolve inside the test's own folder.
            Environment.CurrentDirectory = app.Path;
            form.Controls.Add(screen);
            form.Show();
        }

        /// <summary>
        /// The fill action builds the sheets; the using block closes the file before the path is
        /// handed to a tool.
        /// </summary>
        private string Workbook(string name, Action<IWorkbook> fill)
        {
            var workbook = new XSSFWorkbook();
            fill(workbook);
            string path = Path.Combine(app.Path, name);
            using (var stream = File.Create(path)) workbook.Write(stream, false);
            return path;
        }

        /// <summary>
        /// CellReference turns an address such as "B5" into zero-based row 4 and column 1. Doubles
        /// are stored as numbers, strings starting with "=" become formulas without the sign, and
        /// anything else becomes text.
        /// </summary>
        private static void Set(ISheet sheet, string cell, object value)
        {
            var address = new NPOI.SS.Util.CellReference(cell);
            IRow row = sheet.GetRow(address.Row) ?? sheet.CreateRow(address.Row);
            ICell c = row.GetCell(address.Col) ?? row.CreateCell(address.Col);
            if (value is double d) c.SetCellValue(d);
            else if (value is string s && s.StartsWith("=")) c.SetCellFormula(s.Substring(1));
            else c.SetCellValue(Convert.ToString(value));
        }

        /// <summary>
        /// Returns null for a missing row or cell; numeric cells come back as double, and cells of
        /// every other type are read as strings.
        /// </summary>
        private static object Get(IWorkbook workbook, string sheet, string cell)
        {
            var address = new NPOI.SS.Util.CellReference(cell);
            ICell c = workbook.GetSheet(sheet).GetRow(address.Row)?.GetCell(address.Col);
            if (c == null) return null;
            return c.CellType == CellType.Numeric ? (object)c.NumericCellValue : c.StringCellValue;
        }

        /// <summary>
        /// The SQL ends with RETURNING, so the scalar is the new row's id.
        /// </summary>
        private long Insert(string sql) => Convert.ToInt64(app.Scalar(sql));

        [Fact]
        public void TemplateIsFilledFromDatabase()
        {
            long home1 = Insert("INSERT INTO HOME (HOME_ADDRESS) VALUES ('г. Город, ул. Садовая, 2') RETURNING HOME_ID");
            long home2 = Insert("INSERT INTO HOME (HOME_ADDRESS) VALUES ('г. Город, ул. Лесная, 1') RETURNING HOME_ID");
            Insert("INSERT INTO MKD (HOME_ID, MKD_AREAFACT) VALUES (" + home1 + ", 800) RETURNING MKD_ID");
            long mkd2 = Insert("INSERT INTO MKD (HOME_ID, MKD_AREAFACT) VALUES (" + home2 + ", 1234.5) RETURNING MKD_ID");
            Insert("INSERT INTO MKDLIFT (MKD_ID, MKDLIFT_NUM) VALUES (" + mkd2 + ", 'Л-1') RETURNING MKDLIFT_ID");
            Insert("INSERT INTO MKDLIFT (MKD_ID, MKDLIFT_NUM) VALUES (" + mkd2 + ", 'Л-2') RETURNING MKDLIFT_ID");
            // A1 holds the JKH_reforma marker. Row 5 holds the keys: a HOME field, then fields
            // reached through joins written as TABLE(FIELD=FIELD)NEXT, the last with the suffix
            // :V.
            string template = Workbook("Шаблон.xlsx", w =>
            {
                ISheet sheet = w.CreateSheet("Дома");
                Set(sheet, "A1", "JKH_reforma");
                Set(sheet, "B5", "HOME.HOME_ADDRESS");
                Set(sheet, "C5", "HOME(HOME_ID=HOME_ID)MKD.MKD_AREAFACT");
                Set(sheet, "D5", "HOME(HOME_ID=HOME_ID)MKD(MKD_ID=MKD_ID)MKDLIFT:V.MKDLIFT_NUM");
            });

            // The tool fills the template in place and returns its path.
            Assert.Equal(template, screen.FillTemplate(template));

            IWorkbook filled;
            using (var stream = File.OpenRead(template)) filled = new XSSFWorkbook(stream);
            // Homes by address; the one with two lifts takes two rows.
            Assert.Equal(new object[] { "Модуль", "г. Город, ул. Лесная, 1", 1234.5, "Л-1" }, new[] { "A8", "B8", "C8", "D8" }.Select(c => Get(filled, "Дома", c)));
            Assert.Equal("Л-2", Get(filled, "Дома", "D9"));
            Assert.Equal(new object[] { "Модуль", "г. Город, ул. Садовая, 2", 800.0 }, new[] { "A10", "B10", "C10" }.Select(c => Get(filled, "Дома", c)));
        }

        [Fact]
        public void TariffFormulasAreGroupedByRows()
        {
            // Row 3 holds the column keys and row 2 the tariff header. Rows 5 and 6 hold formulas
            // and row 7 a plain number.
            string tariffs = Workbook("Тарифы.xlsx", w =>
            {
                ISheet sheet = w.CreateSheet("Содерж");
                Set(sheet, "A3", "street");
                Set(sheet, "B2", "Тариф на содержание");
                Set(sheet, "B3", "tarif");
                Set(sheet, "A5", "ул. Лесная"); Set(sheet, "B5", "=C5*2"); Set(sheet, "C5", 10.0);
                Set(sheet, "A6", "ул. Садовая"); Set(sheet, "B6", "=C6*3"); Set(sheet, "C6", 12.0);
                Set(sheet, "A7", "ул. Полевая"); Set(sheet, "B7", 5.0);
            });
            // One second earlier, so a result file written within the same second still passes the
            // LastWriteTime filter.
            DateTime start = DateTime.Now.AddSeconds(-1);

            // The tool returns the input path; its result book goes to the temp folder, where the
            // newest .xlsx written since start is taken.
            Assert.Equal(tariffs, new ExcelMatchingTarif().GenerateScript(tariffs));

            // The result book is written to a temporary file and shown.
            string result = new DirectoryInfo(Path.GetTempPath()).GetFiles("*.xlsx").Where(f => f.LastWriteTime >= start)
                .OrderByDescending(f => f.LastWriteTime).First().FullName;
            IWorkbook book;
            using (var stream = File.OpenRead(result)) book = new XSSFWorkbook(stream);
            File.Delete(result);
            // The header moves to B1, and the key gets its column letter: tarif becomes tarif_B.
            Assert.Equal(new object[] { "Тариф на содержание", "tarif_B" }, new[] { "B1", "B2" }.Select(c => Get(book, "Содерж", c)));
            // The formulas of adjacent rows 5 and 6 are grouped under "=C1*1" as the range 5:6.
            // The street column, text on rows 5 to 7, is one constant range 5:7.
            Assert.Equal(new object[] { "Константа: 5:7;", "\"=C1*1\": 5:6;" }, new[] { "A3", "B3" }.Select(c => Get(book, "Содерж", c)));
            // Row 7's plain 5 is a constant.
            Assert.Equal("Константа: 7;", Get(book, "Содерж", "B4"));
        }

        [Fact]
        public void TariffFormulaSeenAgainKeepsItsEarlierRows()
        {
            // Here the constant row 6 sits between the two formula rows 5 and 7.
            string tariffs = Workbook("Тарифы.xlsx", w =>
            {
                ISheet sheet = w.CreateSheet("Содерж");
                Set(sheet, "A3", "street");
                Set(sheet, "B2", "Тариф на содержание");
                Set(sheet, "B3", "tarif");
                Set(sheet, "A5", "ул. Лесная"); Set(sheet, "B5", "=C5*2"); Set(sheet, "C5", 10.0);
                Set(sheet, "A6", "ул. Садовая"); Set(sheet, "B6", 5.0);
                Set(sheet, "A7", "ул. Полевая"); Set(sheet, "B7", "=C7*3"); Set(sheet, "C7", 12.0);
            });
            DateTime start = DateTime.Now.AddSeconds(-1);

            Assert.Equal(tariffs, new ExcelMatchingTarif().GenerateScript(tariffs));

            string result = new DirectoryInfo(Path.GetTempPath()).GetFiles("*.xlsx").Where(f => f.LastWriteTime >= start)
                .OrderByDescending(f => f.LastWriteTime).First().FullName;
            IWorkbook book;
            using (var stream = File.OpenRead(result)) book = new XSSFWorkbook(stream);
            File.Delete(result);
            // The formula of rows 5 and 7 keeps both rows, not only the last one.
            Assert.Equal(new object[] { "\"=C1*1\": 5;7;", "Константа: 6;" }, new[] { "B3", "B4" }.Select(c => Get(book, "Содерж", c)));
        }

        [Fact]
        public void WorkbooksAreComparedByAddress()
        {
            // Headers sit in rows 2 and 3 and data from row 7; the column letter is 'A' plus the
            // value's index.
            Action<IWorkbook, object[][]> sheet = (w, rows) =>
            {
                ISheet s = w.CreateSheet("Дома");
                Set(s, "A2", "№"); Set(s, "B2", "Адрес"); Set(s, "C2", "Площадь"); Set(s, "C3", "общая");
                for (int i = 0; i < rows.Length; i++)
                    for (int j = 0; j < rows[i].Length; j++)
                        Set(s, ((char)('A' + j)).ToString() + (7 + i), rows[i][j]);
            };
            // The area of Лесная differs (10 and 11), Садовая exists only in the module book and
            // Полевая only in the site book.
            string module = Workbook("Модуль.xlsx", w => sheet(w, new[] { new object[] { "1", "ул. Лесная, 1", 10.0 }, new object[] { "2", "ул. Садовая, 2", 20.0 } }));
            string site = Workbook("Выгрузка.xlsx", w => sheet(w, new[] { new object[] { "1", "ул. Лесная, 1", 11.0 }, new object[] { "2", "ул. Полевая, 3", 30.0 } }));

            var diffs = screen.Compare(module, site);

            // Exactly one cell differs by address; its header joins the two header rows with " -
            // ".
            var cell = Assert.Single(diffs, d => d.DiffType == DiffTypeEnum.AddressCell);
            Assert.Equal("ул. Лесная, 1", cell.Address);
            Assert.Equal("Площадь - общая", cell.Header);
            Assert.Equal(new object[] { 10.0, 11.0 }, cell.Values);
            // Rows 1 and 2 each give a row-type difference, because the addresses on row 2 do not
            // match.
            Assert.Equal(new[] { 1, 2 }, diffs.Where(d => d.DiffType == DiffTypeEnum.Row).Select(d => d.Document.Number).OrderBy(n => n));
            Assert.Equal(3, screen.gridDiff.Rows.Count);
        }

        public void Dispose()
        {
            // The form is disposed before the folder is removed.
            form.Dispose();
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
