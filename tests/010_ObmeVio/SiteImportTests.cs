/*
 * Drives the import screen's site sources against local sites started by a Python script, then
 * reads what the import wrote, from the program's database or, for the parcel source, from a
 * separate SQLite file. The constructor points the HTTP cache into the program folder, starts the
 * script and waits for its first output line before showing the screen, so every test begins with
 * the sites listening. RunImport picks a source in the combo box, sets that source's settings
 * through the property grid's object and runs the import to the end. Dispose stops the script and
 * puts back the process-wide cache folder and current directory.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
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
    /// J4.3: the site sources of the import screen (reformagkh.ru, its organisation list, a gkh-khv.ru site,
    /// maps.rosreestr.ru) against the stand-in sites of stubs/ImportSites, which the build's request_hosts.ini points
    /// the sites' addresses at.
    /// </summary>
    public class SiteImportTests : IDisposable
    {
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Cache.Folder is static and shared by the whole process, so its old value is kept here
        /// and put back in Dispose.
        /// </summary>
        private readonly string oldCache = GkhImport.ImportCore.Cache.Folder;
        private readonly Form form = new Form();
        private readonly ImporterControl screen = new ImporterControl();
        private readonly Process sites;
        /// <summary>
        /// Filled with the script's error-output lines.
        /// </summary>
        private readonly List<string> requests = new List<string>();

        public SiteImportTests()
        {
            Environment.CurrentDirectory = app.Path;
            // Keeps the cached HTTP answers inside this test's program folder.
            GkhImport.ImportCore.Cache.Folder = Path.Combine(app.Path, "Fb", "CacheDb", "Http");
            // The program's start: its path settings (where the site files are kept).
            FenveVik.AppSettings.AppSetting.LoadSetting();
            // The script path is quoted because the repository root may contain spaces.
            sites = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(AppDir.Root, "stubs", "ImportSites", "import_sites.py") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // The event is raised on another thread, hence the lock around the list.
            sites.ErrorDataReceived += (sender, e) => { lock (requests) if (e.Data != null) requests.Add(e.Data); };
            sites.BeginErrorReadLine();
            // Blocks until the script prints its first line, so no import starts before the sites
            // answer.
            sites.StandardOutput.ReadLine();
            form.Controls.Add(screen);
            form.Show();
        }

        /// <summary>
        /// Runs the source with the settings given (name, value), set as the property grid sets them.
        /// </summary>
        private void RunImport(ImportType source, string path, params object[] settings)
        {
            // Choosing the source makes the property grid show that source's setting object, which
            // is read on the next line.
            screen.cbSource.SelectedValue = source;
            object setting = screen.propertyGrid.SelectedObject;
            // The settings come as name/value pairs, e.g. ("DateBegin", date, "DateEnd", date)
            // gives two iterations; an odd count would index past the end.
            for (int i = 0; i < settings.Length; i += 2)
                System.ComponentModel.TypeDescriptor.GetProperties(setting)[(string)settings[i]].SetValue(setting, settings[i + 1]);
            screen.tbPath.Text = path;
            // Runs until the import has finished, so the log and the database can be checked right
            // after.
            screen.RunToEnd();
        }

        [Fact]
        public void FirmHousesAndFiguresOfReformaLandInDatabase()
        {
            RunImport(ImportType.reformagkh, "https://www.reformagkh.ru/mymanager/profile/7701/");

            // The whole log is the failure message, so a failed run shows its errors.
            Assert.True(screen.tbLog.Text.Contains("Загрузка завершена."), screen.tbLog.Text);
            Assert.Equal("2721170034", app.Scalar("SELECT FIRM_INN FROM FIRM WHERE FIRM_NAME = 'ООО УК Лесная'"));
            // Convert.ToDecimal compares the amount whatever numeric type the column returns.
            Assert.Equal(1830000m, Convert.ToDecimal(app.Scalar("SELECT FIRMEXTEN_FP_1 FROM FIRMEXTEN E JOIN FIRM F ON F.FIRM_ID = E.FIRM_ID WHERE F.FIRM_INN = '2721170034'")));
            // Both houses of the firm's profile are written with their site ids.
            Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM HOME WHERE HOME_REFORMAID IN ('101', '102')")));
            const string house = " FROM MKD M JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_ADDRESS = 'г. Хабаровск, ул. Лесная, д. 1'";
            Assert.Equal("1975", Convert.ToString(app.Scalar("SELECT M.MKD_YEARBUILD" + house)));
            Assert.Equal(1010000m, Convert.ToDecimal(app.Scalar("SELECT F.MKDFINANCE_NACHALL FROM MKDFINANCE F JOIN MKD M ON M.MKD_ID = F.MKD_ID JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_ADDRESS = 'г. Хабаровск, ул. Лесная, д. 1'")));
            Assert.Equal("contract-101.pdf", app.Scalar("SELECT MF.MKDMANAGEFIRM_DOCCOPY FROM MKDMANAGEFIRM MF JOIN MKD M ON M.MKD_ID = MF.MKD_ID JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_ADDRESS = 'г. Хабаровск, ул. Лесная, д. 1'"));
        }

        [Fact]
        public void OrganisationListOfRegionIsWrittenToWorkbook()
        {
            // The region picker opens on the import thread; the user keeps every region checked and presses OK.
            using (var timer = new Timer { Interval = 200 })
            {
                // The timer runs on the UI thread; BeginInvoke posts the click to the picker's own
                // thread, and visible pickers are clicked on each 200 ms tick.
                timer.Tick += (sender, e) =>
                {
                    foreach (Form picker in Application.OpenForms.OfType<GkhImport.FormGUI.GUI_reformagkh_org_chooseRegion>().Where(f => f.Visible).ToList())
                        picker.BeginInvoke(new Action(() => picker.AcceptButton.PerformClick()));
                };
                timer.Start();
                // An empty path, since this source takes no address.
                RunImport(ImportType.reformagkh_org, "");
            }

            Assert.True(screen.tbLog.Text.Contains("Загрузка завершена."), screen.tbLog.Text);
            // Exactly one workbook whose name starts with Книга is expected in the program folder.
            string book = Directory.GetFiles(app.Path, "Книга*.xlsx").Single();
            ISheet sheet;
            using (var stream = File.OpenRead(book)) sheet = new XSSFWorkbook(stream).GetSheetAt(0);
            // Reads the first 11 cells of a row as text, giving null for a missing row or cell.
            Func<int, string[]> row = r => Enumerable.Range(0, 11).Select(c => sheet.GetRow(r)?.GetCell(c)?.ToString()).ToArray();
            Assert.Equal("Регион", row(0)[0]);
            Assert.Equal(new[] { "Хабаровский край", "Хабаровский район", "Сельское поселение Мичуринское", "", "ООО УК Лесная", "2", "7460",
                "680000, г. Хабаровск, а/я 15", "uk-les@mail.example", "Петров Павел Сергеевич", "(4212) 55-10-00" }, row(1));
            // Only the first seven columns are checked for the second firm, whose counts are 0.
            Assert.Equal(new[] { "Хабаровский край", "г. Хабаровск", "", "", "ООО УК Садовая", "0", "0" }, row(2).Take(7).ToArray());
            // No third data row, so exactly two organisations were written.
            Assert.Null(sheet.GetRow(3));
        }

        [Fact]
        public void HousesAndFiguresOfGkhKhvSiteLandInDatabase()
        {
            // The two work types are put in first so that the imported works can be linked to them
            // by name.
            app.Scalar("INSERT INTO CUROGTYPE (CUROGTYPE_ID, CUROGTYPE_NAME) VALUES (1, 'по содержанию общего имущества МКД')");
            app.Scalar("INSERT INTO CUROGTYPE (CUROGTYPE_ID, CUROGTYPE_NAME) VALUES (2, 'по текущему и капитальному ремонту')");
            // The period runs from January to December 2024, twelve months, which the yearly sums
            // below are based on.
            RunImport(ImportType.gkhkhv, "http://uk-les.gkh-khv.ru/index.php", "DateBegin", new DateTime(2024, 1, 1), "DateEnd", new DateTime(2024, 12, 1));

            Assert.True(screen.tbLog.Text.Contains("Загрузка завершена."), screen.tbLog.Text);
            // Joined after each query, it limits every check to the one house at this address.
            const string house = " JOIN MKD M ON M.MKD_ID = X.MKD_ID JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_ADDRESS = 'ул. Лесная, 1'";
            Assert.Equal("1975", Convert.ToString(app.Scalar("SELECT M.MKD_YEARCOMMIS FROM MKD X" + house)));
            // The yearly table of the maintenance tab (its one-cell heading row passed over) gives maintenance works.
            Assert.Equal(12000m, Convert.ToDecimal(app.Scalar("SELECT X.MKDCUROGWORK_TOTALSUM FROM MKDCUROGWORK X JOIN CUROGWORK W ON W.CUROGWORK_ID = X.CUROGWORK_ID" + house + " AND W.CUROGWORK_NAME = 'Уборка лестничных клеток'")));
            // Every maintenance work of the house has the first type.
            Assert.Equal("по содержанию общего имущества МКД", app.Scalar("SELECT DISTINCT T.CUROGTYPE_NAME FROM MKDCUROGWORK X JOIN CUROGTYPE T ON T.CUROGTYPE_ID = X.CUROGTYPE_ID" + house));
            // The accruals table's one-cell heading row is passed over.
            Assert.Equal(720000m, Convert.ToDecimal(app.Scalar("SELECT X.CUROGOBVEDOMOST_SUMALLACCR FROM CUROGOBVEDOMOST X JOIN CUROGOBVEDOMOSTWORK W ON W.CUROGOBVEDOMOSTWORK_ID = X.CUROGOBVEDOMOSTWORK_ID" + house + " AND W.CUROGOBVEDOMOSTWORK_NAME = 'Содержание и ремонт жилья'")));
            // Both landscaping works of the maintenance tab add up: (300 + 200) a month.
            Assert.Equal(6000m, Convert.ToDecimal(app.Scalar("SELECT X.CUROGOBVEDOMOST_SUMALLACCR FROM CUROGOBVEDOMOST X JOIN CUROGOBVEDOMOSTWORK W ON W.CUROGOBVEDOMOSTWORK_ID = X.CUROGOBVEDOMOSTWORK_ID" + house + " AND W.CUROGOBVEDOMOSTWORK_NAME = 'Благоустройство'")));
        }

        [Fact]
        public void FinanceReportOfGkhKhvSiteKeepsItsSections()
        {
            // Same period as the other gkh-khv.ru test, on a second site.
            RunImport(ImportType.gkhkhv, "http://dv-soyz.gkh-khv.ru/index.php", "DateBegin", new DateTime(2024, 1, 1), "DateEnd", new DateTime(2024, 12, 1));

            Assert.True(screen.tbLog.Text.Contains("Загрузка завершена."), screen.tbLog.Text);
            // A named section after numbered rows starts without their number.
            Assert.Equal("I2", app.Scalar("SELECT CUROGFINREPNAME_PARTITION FROM CUROGFINREPNAME WHERE CUROGFINREPNAME_NAME = 'Вывоз мусора'"));
            // A section heading of its own keeps its numeral without a row number.
            Assert.Equal("II", app.Scalar("SELECT CUROGFINREPNAME_PARTITION FROM CUROGFINREPNAME WHERE CUROGFINREPNAME_NAME = 'Текущий ремонт'"));
        }

        [Fact]
        public void ParcelsOfRosreestrLandInParcelDatabase()
        {
            // Prepares the native SQLite library that the parcel database needs.
            AppDir.PutSQLiteInteropBesideCopy();
            // Zeros select the district and quarter of the cadastral number.
            RunImport(ImportType.rosreestr, "", "CadastrRayon", 0, "CadastrKvartal", 0);
            // A second run in the same window starts again from the blank template.
            RunImport(ImportType.rosreestr, "", "CadastrRayon", 0, "CadastrKvartal", 0);

            // Both runs write to the same log, so an error in either one fails this.
            Assert.True(screen.tbLog.Text.Contains("Загрузка завершена.") && !screen.tbLog.Text.Contains("Ошибка"), screen.tbLog.Text);
            // The parcel source writes its own SQLite file, not the program's database.
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(app.Path, "Fb\\Db\\rosreestr.sqlite3")))
            {
                connection.Open();
                // Each call builds a new command on the one open connection.
                Func<string, object> scalar = sql => new SQLiteCommand(sql, connection).ExecuteScalar();
                // Two parcels after two runs, so the second run did not add to the first.
                Assert.Equal(2L, scalar("SELECT COUNT(*) FROM parcel"));
                Assert.Equal(8450000L, Convert.ToInt64(scalar("SELECT parcel_cadcost FROM parcel WHERE parcel_cadnum = '27:23:0010214:15'")));
                Assert.Equal("Учтенный", scalar("SELECT s.status_name FROM parcel p JOIN status s ON s.status_ID = p.status_ID WHERE parcel_cadnum = '27:23:0010214:15'"));
                Assert.Equal("Земельные участки, предназначенные для размещения многоэтажной жилой застройки", scalar("SELECT DISTINCT u.utilclass_name FROM parcel p JOIN utilclass u ON u.utilclass_ID = p.utilclass_ID"));
                // The number of pictures the import stored for these parcels.
                Assert.Equal(6L, scalar("SELECT COUNT(*) FROM picture"));
            }
        }

        [Fact]
        public void PageWithoutRowTheCodeReadsIsReportedInLog()
        {
            // The site of this firm lacks a row the import looks for, so the import must stop with
            // an error.
            RunImport(ImportType.reformagkh, "https://www.reformagkh.ru/mymanager/profile/7703/");

            Assert.Contains("Ошибка загрузки: Фирменное наименование юридического лица (согласно уставу организации): не найден", screen.tbLog.Text);
            // The firm of the failed page is not written.
            Assert.Equal(0, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM FIRM WHERE FIRM_INN = '2723009876'")));
            // The start button is enabled again after the error, so another import can be run.
            Assert.True(screen.btnStart.Enabled);
        }

        public void Dispose()
        {
            // The script is killed only while it still runs, and is waited for so that it has
            // ended before the folder goes.
            if (!sites.HasExited)
            {
                sites.Kill();
                sites.WaitForExit();
            }
            form.Dispose();
            // The process-wide cache folder and current directory are put back before the program
            // folder is removed.
            GkhImport.ImportCore.Cache.Folder = oldCache;
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
