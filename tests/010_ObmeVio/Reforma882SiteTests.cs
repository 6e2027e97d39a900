/*
 * Fills the database through the program's own licence manager and repository, then builds the
 * Reforma 882 step lists the way the export screen builds them. It runs those lists in a headless
 * browser through WebIns against a local Python recording server. The test then checks two
 * records: the step log written under WebLogs, and the form posts the server saved to
 * received.jsonl. The constructor changes the working directory, the loaded settings and the
 * thread culture, and Dispose restores the directory and culture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ExampleAppWebPars;
using FenveVik.AppSettings;
using ObmeVio;
using ObmeVio.Controls;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J7: the Reforma 882 export in the browser, behind its licence checks: the step lists of UploadRulesHelperSelenium882,
    /// built from the program's database as ExportControl builds them, run one after another through WebIns.ExecRules in
    /// headless Chromium against the stand-in site (stubs/WebParsSite, served and recorded by its record_server.py on
    /// 127.0.0.1:18097, where the tests' App.config SiteUrl points).
    /// </summary>
    public class Reforma882SiteTests : IDisposable
    {
        private const string Inn = "5003000003";
        private const string ReformaId = "8100002";
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Kept because the constructor changes the culture of the current thread.
        /// </summary>
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;

        public Reforma882SiteTests()
        {
            Environment.CurrentDirectory = app.Path;
            // Runs after the directory change, and the settings it loads supply the FilesPath used
            // for the export settings.
            AppSetting.LoadSetting();
            // The program's culture (the step log is named after the date in it).
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
        }

        [Fact]
        public void FirmAndHouseReachTheSiteListAfterList()
        {
            FillDatabase();
            string recordFile = Path.Combine(app.Path, "received.jsonl");
            var steps = new List<List<WebIns.ItemStep>>();
            int expected;
            // The server gets its port and record file as arguments, and its standard error is
            // redirected.
            using (var server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(AppDir.Root, "stubs", "WebParsSite", "record_server.py")}\" 18097 \"{recordFile}\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                try
                {
                    // An empty handler with asynchronous reading drains the server's error output,
                    // so a full pipe cannot block the server.
                    server.ErrorDataReceived += (s, e) => { };
                    server.BeginErrorReadLine();
                    // Waits until the server accepts connections before the browser starts.
                    WaitForPort(18097);
                    // As ExportControl.ExportReforma882Site, once the licence checks have passed.
                    var dbInfo = new FbDBInfo();
                    var repo = RepositoryFactory.CreateRepository(dbInfo);
                    var settings = new ReformaExportSettings882 { ImportFilesPath = AppSetting.PathSetting.FilesPath, ExportFiles = false, ExportMainInfo = true, Save = true };
                    var rules = new UploadRulesHelperSelenium882();
                    // Dictionaries are loaded before any step list is built.
                    rules.LoadDictionaries(dbInfo);
                    // FillDatabase adds a single house, and that house is used for both the
                    // organisation and the house steps.
                    var homes = repo.GetAllHome().Cast<object>().ToList();
                    steps.Add(rules.GetAuthorizeSteps("uk@example.org", "pass-882"));
                    steps.Add(rules.GetOpenAnketaSteps());
                    steps.Add(rules.GetFillOrganizationInfoSteps(homes[0], settings, dbInfo));
                    steps.Add(rules.GetOpenMKDListSteps());
                    steps.Add(rules.GetFillHouseFormSteps(homes[0], settings, dbInfo));
                    steps.Add(rules.GetLogoutSteps());
                    // ExecRules empties the list it ran before (its Rules), so the steps are counted first.
                    expected = steps.Sum(l => l.Count + l.Count(s => s.ParentItem != null));
                    var web = new WebIns(Browser.Chrome, "https://my.reformagkh.ru/");
                    // A step that is never found is tried again and again: a time limit, then the browser closes.
                    var run = System.Threading.Tasks.Task.Run(() => { foreach (var list in steps) web.ExecRules(list); });
                    try
                    {
                        // If five minutes pass, the assertion fails, but the finally block still
                        // disposes the browser and that ends the stuck run.
                        Assert.True(run.Wait(TimeSpan.FromMinutes(5)), "The step lists did not end");
                    }
                    finally
                    {
                        web.Dispose();
                    }
                }
                finally
                {
                    // The server is killed whether or not the run succeeded, so the record file is
                    // read only after the server has stopped.
                    server.Kill();
                }
            }

            // Every step (and each parent a step is found in) is logged "good", and no error.
            var log = File.ReadAllLines(Directory.GetFiles(Path.Combine(app.Path, "WebLogs")).Single());
            // Every line is either "good" or a step description starting with "ItemClass:", so any
            // error line fails the test.
            Assert.All(log, l => Assert.True(l == "good" || l.StartsWith("ItemClass:"), l));
            Assert.Equal(expected, log.Count(l => l == "good"));
            // The second-to-last line describes the logout click, so the last "good" belongs to
            // logout and it was the final step run.
            Assert.EndsWith("ItemText:Выйти; ItemValue:; ItemNum:0;AllowOneStapBreak:False; ItemAction:Click; ItemParemetr:; ItemState:0; ItemTimer:0; EnabledStapBreak:False; EnabledStapCount:0; EnabledStapName:;", log[log.Length - 2]);

            var received = File.ReadAllLines(recordFile).Select(l => Newtonsoft.Json.Linq.JObject.Parse(l)).ToList();
            // Takes the last /save post for a tab, so a later save of the same field replaces an
            // earlier one.
            Func<string, string, string> saved = (tab, field) => (string)received.Last(r => (string)r["path"] == "/save" && (string)r["fields"]["tab"] == tab)["fields"][field];
            Assert.Equal("uk@example.org", (string)received.First(r => (string)r["path"] == "/house.html")["fields"]["identity"]);
            Assert.Equal(Inn, saved("Реквизиты", "inn"));
            Assert.Equal("1025003000003", saved("Реквизиты", "companyRequisites[ogrn]"));
            Assert.Equal("+7 (495) 100-20-30", saved("Реквизиты", "companyRequisites[phone]"));
            // The firm's FIRM_SHAREMUN of 12.5 reaches the site as proportionMo.
            Assert.Equal("12.5", saved("Реквизиты", "morgProfile[proportionMo]"));
            Assert.Equal("25", saved("Общие сведения", "morgProfile[staffRegularTotal]"));
            // FIRMEXTEN_FP_1 is posted as incomeOfMng.
            Assert.Equal("1500000.75", saved("Основные финансовые показатели", "companyProfile[morgReport][incomeOfMng]"));
            Assert.Equal("Да", saved("Нарушения", "hasMorgDisturbances"));
            // Expects exactly five /delete posts carrying the firm's INN.
            Assert.Equal(5, received.Count(r => (string)r["path"] == "/delete" && (string)r["fields"]["inn"] == Inn));
            Assert.Equal(ReformaId, saved("Основные сведения", "houseId"));
            // MKD_YEARBUILD is stored as 1975.0 and posted as "1975", without the fraction.
            Assert.Equal("1975", saved("Основные сведения", "houseProfile[builtYear]"));
            Assert.Equal("1234.5", saved("Основные сведения", "houseProfile[areaTotal]"));
            Assert.Equal("310.2", saved("Основные сведения", "houseProfile[areaCommonProperty]"));
            Assert.Equal("A", saved("Основные сведения", "houseProfile[energyEfficiency]"));
            // MKD_HAVEPLATCH "1" is posted as 'Имеется'.
            Assert.Equal("Имеется", saved("Основные сведения", "houseProfile[playground]"));
            Assert.Equal("50:02:0000002:99", saved("Основные сведения", "cadastralNumber"));
            // The final request the server recorded is the logout post.
            Assert.Equal("1", (string)received.Last()["fields"]["logout"]);
        }

        /// <summary>
        /// The firm with its licence (the licence manager's own code), its figures, and a house with its Reforma id, written
        /// through the program's repository.
        /// </summary>
        private void FillDatabase()
        {
            // Adds the certificate through the licence manager's own method, disposes the control,
            // and then calls UpdateLicense.
            var licenses = new LicenseManagerControl();
            licenses.AddLicenseFile(TestCertificate.MakePfx(Path.Combine(app.Path, "certs"), Inn, "Test firm", "secret"), "secret");
            licenses.Dispose();
            LicenseHelper.UpdateLicense();

            var repo = RepositoryFactory.CreateRepository(new FbDBInfo());
            // Add returns the generated id, which links the FIRMEXTEN row to the firm and the MKD
            // row to the house.
            long firm = Add(repo, repo.GetAllFirm(), "FIRM", new Dictionary<string, object>
            {
                { "FIRM_INN", Inn }, { "FIRM_NAME", "ООО «Тестовая УК»" }, { "FIRM_NUMBEROGRN", "1025003000003" },
                { "FIRM_TELEPHONE", "+7 (495) 100-20-30" }, { "FIRM_EMAIL", "uk@example.org" }, { "FIRM_SHAREMUN", 12.5 },
                { "FIRM_STAFFTOTAL", 25.0 }
            });
            Add(repo, repo.GetAllFirmExten(), "FIRMEXTEN", new Dictionary<string, object> { { "FIRM_ID", firm }, { "FIRMEXTEN_FP_1", 1500000.75 } });
            long home = Add(repo, repo.GetAllHome(), "HOME", new Dictionary<string, object>
            {
                { "HOME_ADDRESS", "г. Город, ул. Лесная, 1" }, { "HOME_ADDRESSREFORMAIN", "г. Город, ул. Лесная, д. 1" }, { "HOME_REFORMAID", ReformaId }
            });
            // MKD_ID from this row links the common-area row added below.
            long mkd = Add(repo, repo.GetMKD(home), "MKD", new Dictionary<string, object>
            {
                { "HOME_ID", home }, { "MKD_YEARBUILD", 1975.0 }, { "MKD_SHOME", 1234.5 }, { "MKD_CLASSENEF", "А" }, { "MKD_HAVEPLATCH", "1" },
                { "MKD_AREANUMKAD", "50:02:0000002:99" }
            });
            Add(repo, repo.GetMKDCommonAreas(mkd), "MKDCOMMONAREAS", new Dictionary<string, object> { { "MKD_ID", mkd }, { "MKDCOMMONAREAS_STOTAL", 310.2 } });
        }

        /// <summary>
        /// Adds a row through the binding list, sets each column by name, and saves the whole table
        /// through the repository. It then reads the key back from the row as name + "_ID", so for
        /// "HOME" it reads HOME_ID. This relies on Save writing the generated key into the row.
        /// </summary>
        private static long Add(DBRepository repo, System.ComponentModel.IBindingList table, string name, Dictionary<string, object> values)
        {
            object row = table.AddNew();
            foreach (var value in values) DBRepository.SetValue(row, value.Key, value.Value);
            repo.Save(table);
            return DBRepository.GetValue<long>(row, name + "_ID");
        }

        /// <summary>
        /// Tries to connect up to 100 times, 100 ms apart, for roughly ten seconds in all. If the
        /// port never opens it returns quietly, and the failure then shows up in the browser steps.
        /// </summary>
        private static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // A connection that opens is closed straight away. Its only purpose is to
                    // prove the port is listening.
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Restores the thread culture and the working directory, then disposes the application
        /// directory.
        /// </summary>
        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = oldCulture;
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
