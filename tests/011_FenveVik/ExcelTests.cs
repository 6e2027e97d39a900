/*
 * Exercises FenveVik's Excel reading and writing, its GIS photo paths and DBSet saving against
 * workbooks and databases that each test builds itself. Each test instance makes its own temp
 * folder in the constructor and deletes it in Dispose. MakeWorkbook and MakeTemplate write NPOI
 * files into that folder, which ExcelInteropWorker and ExcelInteropWorkerX then open by path.
 * Writes are checked by reopening the saved file with a fresh worker. OpenSQLite gives each
 * database test a private in-memory table.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DBSetExtension;
using DBSetExtension.Provider;
using FenveVik.Excel;
using FenveVik.Export;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests.FenveVikExcel
{
    /// <summary>
    /// FenveVik's Excel layer on workbooks made by the test with NPOI: ExcelInteropWorker (import
    /// structures, ExcelMatching) and ExcelInteropWorkerX/ExcelInteropWorkerSheet (GIS templates).
    /// </summary>
    public class ExcelTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps the folders of separate test instances apart; xUnit creates a new
        /// instance for each test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "excel-" + Guid.NewGuid().ToString("N"));

        public ExcelTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The delete is recursive because tests leave several workbooks and folders behind.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Sheet "Дома": A1 "svod", B2 12.5 as "0.00", C2 a date, D2 =B2*2, B3 left empty;
        /// sheet "Лицевые": A1 "x".
        /// </summary>
        private string MakeWorkbook(string extension)
        {
            // The extension picks the NPOI format: HSSF for binary .xls and XSSF for .xlsx. The
            // theories run on both.
            IWorkbook book = extension == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Дома");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("svod");
            IRow row = sheet.CreateRow(1);
            ICell number = row.CreateCell(1);
            number.SetCellValue(12.5);
            // Each styled cell gets its own style. GetNumberFormat later reads back this format
            // string.
            number.CellStyle = book.CreateCellStyle();
            number.CellStyle.DataFormat = book.CreateDataFormat().GetFormat("0.00");
            ICell date = row.CreateCell(2);
            date.SetCellValue(new DateTime(2021, 3, 5));
            date.CellStyle = book.CreateCellStyle();
            date.CellStyle.DataFormat = book.CreateDataFormat().GetFormat("dd.MM.yyyy");
            // D2 doubles B2, so its value is 12.5 * 2 = 25, the number the value checks expect.
            row.CreateCell(3).SetCellFormula("B2*2");
            // The "итого" row makes a third row while B3 stays uncreated, which gives RowsCount 3
            // and an empty B3.
            sheet.CreateRow(2).CreateCell(0).SetCellValue("итого");
            // Evaluating before the write stores D2's result (25) in the file along with its
            // formula.
            book.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll();
            book.CreateSheet("Лицевые").CreateRow(0).CreateCell(0).SetCellValue("x");
            string path = Path.Combine(folder, "book" + extension);
            using (var stream = File.Create(path))
                book.Write(stream);
            return path;
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void WorkerReadsValuesFormulasAndFormatsBySheet(string extension)
        {
            using (var worker = new ExcelInteropWorker(MakeWorkbook(extension)))
            {
                // The first sheet is current on open. "Дома" spans rows 0–2 and columns A–D, hence
                // 3 rows and 4 columns.
                Assert.Equal(2, worker.SheetsCount);
                Assert.Equal("Дома", worker.SheetName);
                Assert.Equal(3, worker.RowsCount);
                Assert.Equal(4, worker.ColumnsCount);
                Assert.Equal("svod", worker.GetRangeValue("A1"));

                object[,] values = worker.GetRangeValues("A1:D3");
                // The array is 1-based in both dimensions, so B2 of A1:D3 is values[2, 2] and D2
                // is values[2, 4].
                Assert.Equal(1, values.GetLowerBound(0));
                Assert.Equal(12.5, values[2, 2]);
                Assert.Equal(new DateTime(2021, 3, 5), values[2, 3]);
                Assert.Equal(25.0, values[2, 4]);
                // An uncreated cell reads as DBNull rather than null.
                Assert.Equal(DBNull.Value, values[3, 2]);
                // With false, a formula cell gives its formula text with a leading "=" instead of
                // its value.
                Assert.Equal("=B2*2", worker.GetRangeValues("A1:D3", false)[2, 4]);

                // The indexer is 0-based, row first; an empty cell reads as DBNull.
                Assert.Equal(12.5, worker[1, 1]);
                Assert.Equal(DBNull.Value, worker[2, 1]);
                Assert.Equal("0.00", worker.GetNumberFormat(1, 1));
                // GetCellType names the cell's kind. D2 is row 1, column 3.
                Assert.Equal("Formula", worker.GetCellType(1, 3));

                // SheetIndex is 0-based. Setting it switches the sheet that SheetName and the
                // indexer read.
                worker.SheetIndex = 1;
                Assert.Equal("Лицевые", worker.SheetName);
                Assert.Equal("x", worker[0, 0]);
            }
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void WorkerWritesArrayAndSavesToItsFile(string extension)
        {
            string path = MakeWorkbook(extension);
            using (var worker = new ExcelInteropWorker(path))
            {
                // Reading formulas (false) lets the array be written back with D2 still "=B2*2"
                // rather than a fixed 25.
                object[,] values = worker.GetRangeValues("A2:D3", false);
                // Indices are relative to the range: [1, 1] is A2 and [1, 2] is B2.
                values[1, 1] = "Ленина, 1";
                values[1, 2] = 40;
                // Empties the "итого" cell.
                values[2, 1] = null;
                // [2, 4] is D3. A string starting with "=" comes back as a formula after
                // reopening.
                values[2, 4] = "=D2+1";
                worker.SetArray("A2:D3", values, true);
                // Save writes to the path the worker was opened with, and the second worker
                // reopens that same file.
                worker.Save();
            }

            using (var worker = new ExcelInteropWorker(path))
            {
                Assert.Equal("Ленина, 1", worker[1, 0]);
                // The int 40 reads back as the double 40.0.
                Assert.Equal(40.0, worker[1, 1]);
                Assert.Equal(DBNull.Value, worker[2, 0]);
                Assert.Equal("=B2*2", worker.GetRangeValues("D2", false)[1, 1]);
                Assert.Equal("=D2+1", worker.GetRangeValues("D3", false)[1, 1]);
                // B2 keeps its "0.00" format after its value is overwritten.
                Assert.Equal("0.00", worker.GetNumberFormat(1, 1));
            }
        }

        /// <summary>
        /// A GIS-style template: captions in header row 5 of sheet "Основные сведения".
        /// </summary>
        private string MakeTemplate()
        {
            var book = new XSSFWorkbook();
            book.CreateSheet("Инструкция").CreateRow(0).CreateCell(0).SetCellValue("Заполните лист");
            ISheet sheet = book.CreateSheet("Основные сведения");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("Шаблон");
            // The captions sit in row index 5, below a title in row 0. RowIndex starts at 6, the
            // first row under them.
            IRow header = sheet.CreateRow(5);
            string[] captions = { "Номер ЛС", "Сумма", "Дата", "Идентификатор ЖКУ" };
            for (int i = 0; i < captions.Length; i++)
                header.CreateCell(i).SetCellValue(captions[i]);
            string path = Path.Combine(folder, "template.xlsx");
            using (var stream = File.Create(path))
                book.Write(stream);
            return path;
        }

        [Fact]
        public void WorkerXFillsColumnsByCaptionAndSavesACopy()
        {
            string template = MakeTemplate();
            string output = Path.Combine(folder, "out.xlsx");
            using (var workbook = new ExcelInteropWorkerX(template))
            {
                Assert.Equal(new List<string> { "Инструкция", "Основные сведения" }, workbook.SheetsNameList);
                Assert.Equal(-1, workbook.GetSheetIndex("Нет такого"));
                Assert.Null(workbook["Нет такого"]);
                // An unknown name gives index -1 and a null sheet.
                ExcelInteropWorkerSheet sheet = workbook[workbook.GetSheetIndex("Основные сведения")];
                // Both indexers return the same sheet object.
                Assert.Same(sheet, workbook["Основные сведения"]);
                Assert.Equal(6, sheet.RowIndex);

                // The column is found by its caption, and the value goes into the RowIndex row. It
                // stays a string with its leading zeros.
                sheet.SetCellValue("Номер ЛС", "0012345");
                sheet.SetCellValue("Сумма", 1234.5, "0.00");
                sheet.TrySetValueByName("Дата", new DateTime(2021, 3, 5));
                // Moving RowIndex sends later by-name writes to row 7.
                sheet.RowIndex++;
                sheet.SetCellValue("Номер ЛС", "0012346");
                // A caption missing from the header is ignored; the test needs only that no
                // exception is thrown.
                sheet.SetCellValue("Нет колонки", "ничего");
                // SaveTo writes a copy to another path, which the next worker opens.
                workbook.SaveTo(output);
            }

            using (var workbook = new ExcelInteropWorkerX(output))
            {
                ExcelInteropWorkerSheet sheet = workbook["Основные сведения"];
                Assert.Equal("0012345", sheet.TryGetValueByName<string>("Номер ЛС"));
                Assert.Equal(1234.5, sheet.TryGetValueByName<double>("Сумма"));
                Assert.Equal("0.00", sheet.GetCellByName("Сумма").NumberFormat);
                // The date written as a DateTime reads back as the string 05.03.2021.
                Assert.Equal("05.03.2021", sheet.TryGetValueByName<string>("Дата"));
                // A column that was never filled reads as null.
                Assert.Null(sheet.TryGetValueByName<string>("Идентификатор ЖКУ"));
                sheet.RowIndex = 7;
                Assert.Equal("0012346", sheet.GetValueByName("Номер ЛС"));
            }
            // The template itself is left as it was.
            using (var workbook = new ExcelInteropWorkerX(template))
                Assert.Null(workbook["Основные сведения"][6, 0]);
        }

        [Fact]
        public void WorkerSheetReadsRowsUnderHeaderRowZeroAndRemovesRows()
        {
            var book = new XSSFWorkbook();
            ISheet source = book.CreateSheet("Шаблон экспорта ЕЛС");
            string[][] rows = { new[] { "Номер ЛС", "Идентификатор ЖКУ" }, new[] { "11", "A1" }, new[] { "12", "A2" }, new[] { "13", "A3" } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < 2; c++)
                    (source.GetRow(r) ?? source.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            string path = Path.Combine(folder, "els.xlsx");
            using (var stream = File.Create(path))
                book.Write(stream);

            using (var workbook = new ExcelInteropWorkerX(path))
            {
                ExcelInteropWorkerSheet sheet = workbook["Шаблон экспорта ЕЛС"];
                // The row of "12" goes; "13" moves up into its place.
                sheet.RemoveRowAt(2);
                // The header row is set to 0 explicitly; removing index 2 leaves row 0 in place.
                sheet.SetRowHeaderIdx(0);
                var read = new List<string>();
                // After the removal RowsCount is 3, so rows 1 and 2 are read: "11=A1" and "13=A3".
                for (sheet.RowIndex = 1; sheet.RowIndex < sheet.RowsCount; sheet.RowIndex++)
                    read.Add(sheet.TryGetValueByName<string>("Номер ЛС") + "=" + sheet.TryGetValueByName<string>("Идентификатор ЖКУ"));
                Assert.Equal(new[] { "11=A1", "13=A3" }, read);
            }
        }

        [Fact]
        public void UnplannedWorkPhotoFoldersKeepTheServiceAsPlannedOnesDo()
        {
            var helper = new GisGkhFilePathHelper("2723009876", folder);
            string undated = helper.GetUnplannedWorkFixDatePhoto("ул. Лесная, 1", "3", "2021", "Уборка");
            // The unplanned path equals the planned one with only "Плановые" swapped for
            // "Внеплановые", so the service name "Уборка" keeps the same place.
            Assert.Equal(helper.GetPlannedWorkFixDatePhoto("ул. Лесная, 1", "3", "2021", "Уборка").Replace("Плановые", "Внеплановые"), undated);
            // With a date, a subfolder named day-month-year (05-03-2021) is added under the
            // undated path.
            Assert.Equal(Path.Combine(undated, "05-03-2021"), helper.GetUnplannedWorkFixDatePhoto("ул. Лесная, 1", "3", "2021", "Уборка", new DateTime(2021, 3, 5)));
        }

        /// <summary>
        /// An in-memory SQLite database with one AUTOINCREMENT table (names unique, a parent item).
        /// </summary>
        private static SQLiteProvider OpenSQLite()
        {
            AppDir.PutSQLiteInteropBesideCopy();
            // ":memory:" gives this connection its own empty database, which lives only while the
            // connection stays open.
            var connection = new SQLiteConnection("Data Source=:memory:");
            connection.Open();
            // AUTOINCREMENT ids start at 1. UNIQUE on item_name lets a save fail on a duplicate
            // name, and item_parent lets one row point to another.
            new SQLiteCommand("CREATE TABLE item (item_ID INTEGER PRIMARY KEY AUTOINCREMENT, item_name TEXT UNIQUE, item_parent INTEGER)", connection).ExecuteNonQuery();
            return new SQLiteProvider(connection);
        }

        [Fact]
        public void SQLiteLastIdIsZeroBeforeTheFirstInsert()
        {
            using (SQLiteProvider provider = OpenSQLite())
            {
                // With no insert yet, ReturnLastID gives 0 rather than failing.
                Assert.Equal(0L, provider.ReturnLastID("item"));
                var set = new DBSet(provider);
                set.NewRow("item", "item_name", "a");
                set.Save();
                Assert.Equal(1L, provider.ReturnLastID("item"));
            }
        }

        [Fact]
        public void SaveRolledBackLeavesTheSetToBeSavedAgain()
        {
            using (SQLiteProvider provider = OpenSQLite())
            {
                var set = new DBSet(provider);
                set.NewRow("item", "item_name", "a");
                set.NewRow("item", "item_name", "z");
                // "a" and "z" are stored first, so "z" is already taken.
                set.Save();

                set.GetRow("item", "item_name", "a").Delete();
                set.NewRow("item", "item_name", "b");
                // This second "z" breaks the UNIQUE constraint, so the Save below throws.
                DBRow taken = set.NewRow("item", "item_name", "z");
                Assert.ThrowsAny<Exception>(() => set.Save());
                // The failed save leaves the delete of "a", the new "b" and this row pending.
                // Renaming the row to "c" lets the same set save, leaving b, c, z.
                taken["item_name"] = "c";
                set.Save();

                var names = set.Select("item", null, "ORDER BY item_name").Select(x => (string)x["item_name"]);
                Assert.Equal(new[] { "b", "c", "z" }, names);
            }
        }

        [Fact]
        public void SaveFailsWhenANewRowPointsToADeletedNewRow()
        {
            using (SQLiteProvider provider = OpenSQLite())
            {
                var set = new DBSet(provider);
                DBRow parent = set.NewRow("item", "item_name", "a");
                // "b" takes the parent's item_ID before the parent is deleted, and the parent is
                // never saved.
                set.NewRow("item", "item_name", "b")["item_parent"] = parent["item_ID"];
                parent.Delete();

                // Save runs on a pool thread, so a hang fails the test after 10 seconds instead of
                // blocking the run.
                var save = System.Threading.Tasks.Task.Run(() => Record.Exception(() => set.Save()));
                Assert.True(save.Wait(10000), "Save hangs");
                // Only an exception passes; a save that succeeds fails the test.
                Assert.NotNull(save.Result);
            }
        }

        [Fact]
        public void ClearOfUnchangedRowsClearsThemAllWhenNoneIsChanged()
        {
            using (SQLiteProvider provider = OpenSQLite())
            {
                var set = new DBSet(provider);
                set.NewRow("item", "item_name", "a");
                set.NewRow("item", "item_name", "b");
                set.Save();

                // Both rows were just saved and are unchanged, so Clear(true) empties the table's
                // row list.
                set.Clear(true);

                Assert.Empty(set.Tables["item"].Rows);
            }
        }
    }
}
