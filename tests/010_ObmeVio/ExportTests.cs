/*
 * Drives the export screen, ExportControl, inside a shown form over a fresh program folder with
 * its own database. The constructor makes that folder the working directory and loads the
 * settings. Each test then calls Open, which adds a firm with the given INN, installs a licence
 * certificate issued for INN 5001000001 and shows the screen. Start and the GIS test press the
 * screen's buttons, found by their captions, and MessageBoxes.Answer collects the texts of any
 * message boxes. GisApiExportTests reuses Open, AllControls, app and screen, which is why they are
 * internal.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenveVik.AppSettings;
using ObmeVio;
using ObmeVio.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J5: the export screen (MainForm's "Выгрузка"). Every export starts behind the licence check: the firm of the
    /// database is checked against the licences (CorrectINN) and then by the licence server, whose stand-in refuses.
    /// </summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// Made the working directory for the life of the test, so relative paths resolve inside it
        /// until Dispose restores the old directory.
        /// </summary>
        internal readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly Form form = new Form();
        /// <summary>
        /// Stays null until Open runs, and GisApiExportTests checks for that null so it calls Open
        /// only once per test.
        /// </summary>
        internal ExportControl screen;
        /// <summary>
        /// Counts AddLicense events raised by the screen; a refused export is expected to raise
        /// none.
        /// </summary>
        internal int addLicenseRequests;

        public ExportTests()
        {
            Environment.CurrentDirectory = app.Path;
            // As the program's start: settings, version.
            AppSetting.LoadSetting();
            AppContextHelper.AppVersion = "1.0.8.5";
        }

        internal void Open(string firmInn)
        {
            // The firm's INN decides how the licence check ends. The certificate below is issued
            // for 5001000001, so any other INN gives the mismatch refusal.
            long firm = Convert.ToInt64(app.Scalar("INSERT INTO FIRM (FIRM_NAME, FIRM_INN) VALUES ('ООО Тестовая УК', '" + firmInn + "') RETURNING FIRM_ID"));
            app.Scalar("INSERT INTO FIRMEXTEN (FIRM_ID) VALUES (" + firm + ") RETURNING FIRMEXTEN_ID");
            var licenses = new LicenseManagerControl();
            // The certificate is added through the licence manager control, as a user does, and
            // the control is then disposed. UpdateLicense runs after the file is added and before
            // the export screen is built.
            licenses.AddLicenseFile(TestCertificate.MakePfx(Path.Combine(app.Path, "certs"), "5001000001", "Test firm", "secret"), "secret");
            licenses.Dispose();
            LicenseHelper.UpdateLicense();
            screen = new ExportControl();
            screen.AddLicense += (s, e) => addLicenseRequests++;
            form.Controls.Add(screen);
            form.Show();
        }

        /// <summary>
        /// Depth-first walk that yields each control followed by its whole subtree, so buttons and
        /// boxes nested in tab pages and panels are found too.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        internal System.Collections.Generic.List<string> Start(string page)
        {
            // page is the caption of the button that switches pages; DoEvents lets the switch take
            // effect before the selected tab is read below.
            AllControls(screen).OfType<Button>().First(b => b.Text == page).PerformClick();
            Application.DoEvents();
            // Several pages carry a button captioned Начать, and only the one whose grandparent is
            // the selected tab page is pressed.
            Button start = AllControls(screen).OfType<Button>().First(b => b.Text == "Начать" && b.Parent.Parent == ((TabControl)AllControls(screen).OfType<TabControl>().First()).SelectedTab);
            // Returns the texts of the message boxes shown during the click, in the order they
            // appeared.
            return MessageBoxes.Answer(() => start.PerformClick());
        }

        [Fact]
        public void ReformaExportOfForeignFirmIsRefused()
        {
            Open("5002000002");

            // The INN 5002000002 differs from the certificate's, so the licence check stops the
            // export with one message and no licence request.
            var said = Start("Реформа ЖКХ (Приказ 882)");

            Assert.Equal(new[] { "Проверка лицензии: Лицензия не совпадает с загружаемой или выгружаемой организацией" }, said);
            Assert.Equal(0, addLicenseRequests);
        }

        [Fact]
        public void DatabaseIsWrittenToGisTemplate()
        {
            Open("5001000001");
            long home = Convert.ToInt64(app.Scalar("INSERT INTO HOME (HOME_FIAS, HOME_ADDRESS) VALUES ('0c5b2444-70a0-4932-980c-b4dc0d3f02b5', 'г. Город, ул. Лесная, 1') RETURNING HOME_ID"));
            app.Scalar("INSERT INTO MKD (HOME_ID, MKD_YEARCOMMIS, MKD_SHOME) VALUES (" + home + ", 1975, 1234.5) RETURNING MKD_ID");
            // The template's Windows path is given a name (the program itself runs with MONO_IOMAP=all).
            AppDir.Run("ln", "-sfn", "Res/ГИС ЖКХ.xlsx", Path.Combine(app.Path, "Res\\ГИС ЖКХ.xlsx"));
            string folder = AppSetting.PathSetting.ImportPath;
            // Files already in the folder are remembered so that Except can single out the file
            // this run writes, even if older exports are there.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            AllControls(screen).OfType<Button>().First(b => b.Text == "ГИС ЖКХ (АПИ)").PerformClick();
            AllControls(screen).OfType<Button>().First(b => b.Text == "Заполнить шаблон ГИС ЖКХ.xlsx").PerformClick();
            var log = AllControls(screen).OfType<MyTextBox>().Single(t => t.Parent.Parent.Parent == AllControls(screen).OfType<TabControl>().First().SelectedTab);
            var end = DateTime.Now.AddSeconds(60);
            // Pumps UI messages while the export runs and waits at most 60 seconds for завершена
            // in the log. If the wait times out, the asserts below report the log as it stands.
            while (!log.Text.Contains("завершена") && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }

            Assert.False(log.Text.Contains("ОШИБКА"), log.Text);
            string result = Directory.GetFiles(folder, "ГИС ЖКХ *.xlsx").Except(before).Single();
            NPOI.SS.UserModel.IWorkbook book;
            // The workbook is parsed from a copy in memory, so the file can be deleted right
            // after.
            using (var stream = new MemoryStream(File.ReadAllBytes(result))) book = new NPOI.XSSF.UserModel.XSSFWorkbook(stream);
            File.Delete(result);
            // The one inserted house is expected on zero-based row 6 of sheet ОЖФ, with cells 0 to
            // 3 holding the FIAS id, address, year and area inserted above.
            var row = book.GetSheet("ОЖФ").GetRow(6);
            Assert.Equal("0c5b2444-70a0-4932-980c-b4dc0d3f02b5", row.GetCell(0).StringCellValue);
            Assert.Equal("г. Город, ул. Лесная, 1", row.GetCell(1).StringCellValue);
            Assert.Equal(1975.0, row.GetCell(2).NumericCellValue);
            Assert.Equal(1234.5, row.GetCell(3).NumericCellValue);
        }

        public void Dispose()
        {
            // The form is disposed before the folder it worked in is removed.
            form.Dispose();
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
