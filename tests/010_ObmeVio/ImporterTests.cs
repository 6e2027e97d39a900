/*
 * Drives the import screen, hosted in a shown form, through two cases. A workbook built in code is
 * imported as a reformagkh template and its act number is checked in the database. A path to a
 * missing file must produce an error line in the log and leave the start button enabled. The
 * constructor moves the working directory into a fresh application directory, and Dispose restores
 * it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GkhImport;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ObmeVio.Controls.Importer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J4: the import screen (MainForm's "Загрузка"): a source picked from the list, its settings in the property
    /// grid, the Form_X of 009 run into the program's database, the log in the screen's box.
    /// </summary>
    public class ImporterTests : IDisposable
    {
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly Form form = new Form();
        /// <summary>
        /// Form and screen are created for each test, because xUnit builds a new instance per test.
        /// </summary>
        private readonly ImporterControl screen = new ImporterControl();

        public ImporterTests()
        {
            Environment.CurrentDirectory = app.Path;
            form.Controls.Add(screen);
            form.Show();
        }

        /// <summary>
        /// Selecting the source replaces the object in the property grid, which the template test
        /// checks. The path is set after that, then the import runs synchronously to the end.
        /// </summary>
        private void RunImport(ImportType source, string path)
        {
            screen.cbSource.SelectedValue = source;
            screen.tbPath.Text = path;
            screen.RunToEnd();
        }

        [Fact]
        public void TemplateWorkbookIsLoadedIntoDatabase()
        {
            var book = new XSSFWorkbook();
            ISheet acts = book.CreateSheet("Акты");
            // Row and cell indexes are zero-based, so this is the eighth row, with the address in
            // column B and the act number in column C.
            IRow row = acts.CreateRow(7);
            row.CreateCell(1).SetCellValue("г. Город, ул. Лесная, 1");
            row.CreateCell(2).SetCellValue("15");
            string path = Path.Combine(app.Path, "Шаблон.xlsx");
            using (var stream = File.Create(path)) book.Write(stream, false);

            RunImport(ImportType.reformagkh_template, path);

            Assert.Equal(ImportType.reformagkh_template, ((GkhImport.FormSetting.ImportSettingBase)screen.propertyGrid.SelectedObject).ImportType);
            Assert.Contains("Загрузка завершена.", screen.tbLog.Text);
            // The act is reached from the house address through MKD, so the importer had to create
            // the house, its MKD row and the act.
            Assert.Equal("15", app.Scalar("SELECT MKDCOMPLETEWORKAKT_AKTNUM FROM MKDCOMPLETEWORKAKT A JOIN MKD M ON M.MKD_ID = A.MKD_ID JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_ADDRESS = 'г. Город, ул. Лесная, 1'"));
        }

        [Fact]
        public void MissingSourceIsReportedInLog()
        {
            RunImport(ImportType.reformagkh_template, Path.Combine(app.Path, "нет такого.xlsx"));

            // A source file that cannot be read is reported in the log instead of being thrown to
            // the caller.
            Assert.Contains("Ошибка загрузки:", screen.tbLog.Text);
            // The start button is enabled again after the failure, so the screen can be run again.
            Assert.True(screen.btnStart.Enabled);
        }

        public void Dispose()
        {
            form.Dispose();
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
