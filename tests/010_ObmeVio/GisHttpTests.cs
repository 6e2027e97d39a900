/*
 * Runs the GIS portal HTTP client end to end against a local Python portal process, which logs
 * every request it receives to requests.jsonl in a directory kept for each test. The constructor
 * moves the working directory into a fresh application directory with its own database, starts the
 * portal, and waits for its first output line before any test runs. Dispose undoes these steps.
 * Import drives the real import screen with gis_http settings and returns its log, and the import
 * tests check that log against rows read back by SQL. The export test seeds the database, calls
 * the client in the export's order, then checks the recorded request bodies and queries the portal
 * back through the client's own service.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenveVik.Export;
using GisGkhHttp;
using GkhImport;
using GkhImport.FormSetting;
using ObmeVio.Controls.Importer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J4.3 gis_http and J5.2: the GIS portal web client (008) against the portal stand-in (stubs/GisGkhPortal on
    /// 127.0.0.1:18094), reached through the program's request_hosts.ini. The import runs from the import screen;
    /// the export starts at the client calls that follow the licence checks of ExportGisGkhInThreadHttp.
    /// </summary>
    public class GisHttpTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own application
        /// directory and database.
        /// </summary>
        private readonly AppDir app = new AppDir().WithDatabase();
        /// <summary>
        /// Kept so Dispose can restore the process-wide current directory, which the constructor
        /// changes.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// The portal writes requests.jsonl here, and the export test reads it back.
        /// </summary>
        private readonly string logDir;
        /// <summary>
        /// Dispose kills this process if it is still running.
        /// </summary>
        private readonly Process portal;

        public GisHttpTests()
        {
            // Set first, so that any code resolving files against the working directory looks
            // inside this test's application directory.
            Environment.CurrentDirectory = app.Path;
            // Placed inside the application directory, so each test has a request log of its own.
            logDir = Path.Combine(app.Path, "portal");
            // The portal gets its port, 18094, and the log directory as arguments, each path
            // quoted so that spaces survive. Standard output is redirected so the constructor can
            // read from it.
            portal = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(AppDir.Root, "stubs", "GisGkhPortal", "gis_portal.py") + "\" 18094 \"" + logDir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the portal prints its first line, which is taken as the sign that it is
            // ready, and throws the text away. If the process exits without printing anything,
            // ReadLine returns null and the constructor carries on.
            portal.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Hosts the import screen in a shown form, picks the gis_http source, fills its settings
        /// with the given credentials and fixed INN/OGRN, and runs the import synchronously to the
        /// end. When fias is null no filter is set and every house the user can see is imported.
        /// Returns the text of the screen's log.
        /// </summary>
        private string Import(string phone, string password, string fias = null)
        {
            using (var form = new Form())
            using (var screen = new ImporterControl())
            {
                form.Controls.Add(screen);
                form.Show();
                // The source has to be chosen before the grid is read, because the cast on the
                // next line assumes the grid now shows a Setting_gis_http and throws
                // InvalidCastException otherwise.
                screen.cbSource.SelectedValue = ImportType.gis_http;
                var setting = (Setting_gis_http)screen.propertyGrid.SelectedObject;
                setting.UserName = phone;
                setting.UserPassword = password;
                setting.INN = "2465000010";
                setting.OGRN = "1022402000010";
                // Payments are asked for one month and other information for a whole year. The
                // tests read back VMS, IQPS and payment rows for month 11, the month set here.
                setting.PeriodForPayments = new DateTime(2026, 11, 1);
                setting.InformationPeriod.From = new DateTime(2026, 1, 1);
                setting.InformationPeriod.To = new DateTime(2026, 12, 31);
                // A single checked filter entry whose Column1 holds a house FIAS GUID limits the
                // import to that house.
                if (fias != null) setting.FilterFiasList = new System.Collections.Generic.List<FenveVik.Filter> { new FenveVik.Filter { Check = true, Column1 = fias } };
                // RunToEnd returns only after the import has finished, so tbLog holds the whole
                // log when it is read.
                screen.RunToEnd();
                return screen.tbLog.Text;
            }
        }

        /// <summary>
        /// The first user has every function, so houses, house attributes, accounts, meters, VMS,
        /// IQPS and payment documents are all expected. A second identical import must leave the
        /// row counts unchanged.
        /// </summary>
        [Fact]
        public void ImportWritesHousesAccountsAndDevices()
        {
            string log = Import("+7(900)0000001", "secret1");

            Assert.Contains("Загрузка завершена.", log);
            // The join counts only houses that also got an MKD row.
            Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM HOME H JOIN MKD M ON M.HOME_ID = H.HOME_ID")));
            Assert.Equal("Красноярский край, г Красноярск, ул Ленина, д. 10", app.Scalar("SELECT HOME_ADDRESS FROM HOME WHERE HOME_FIAS = '0c5b2444-70a0-4932-980c-b4dc0d3f02b5'"));
            // The attribute is looked up by house FIAS, attribute code and attribute type
            // together, so a row filed under a different type would not match.
            Assert.Equal("Да", app.Scalar("SELECT S.MKDSPECIFIED_VALUE FROM MKDSPECIFIED S JOIN MKD M ON M.MKD_ID = S.MKD_ID JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_FIAS = '0c5b2444-70a0-4932-980c-b4dc0d3f02b5' AND S.MKDSPECIFIED_CODE = '20169' AND S.MKDSPECIFIED_TYPE = 'COMMON_ATTRIBUTE_DESCRIPTION'"));
            Assert.Equal("Консьерж", app.Scalar("SELECT MKDADDSERVICESTYPE_NAME FROM MKDADDSERVICESTYPE WHERE MKDADDSERVICESTYPE_ISACTUAL = 'Да'"));
            Assert.Equal("0c5b2444-70a0-4932-980c-b4dc0d3f02b5", app.Scalar("SELECT ACCOUNTDATA_FIAS FROM ACCOUNTDATA WHERE ACCOUNTDATA_NUMBER = '100200300'"));
            Assert.Equal("12", app.Scalar("SELECT H.ACCOUNTDATAHOME_PREMISENUM FROM ACCOUNTDATAHOME H JOIN ACCOUNTDATA A ON A.ACCOUNTDATA_ID = H.ACCOUNTDATA_ID WHERE A.ACCOUNTDATA_NUMBER = '100200300'"));
            Assert.Equal("Индивидуальный", app.Scalar("SELECT DEVICE_TYPE FROM DEVICE WHERE DEVICE_SERIALNUMBER = 'СВ-15-778899'"));
            Assert.Equal("100200300", app.Scalar("SELECT A.DEVICEACCOUNT_NUMBER FROM DEVICEACCOUNT A JOIN DEVICE D ON D.DEVICE_ID = A.DEVICE_ID WHERE D.DEVICE_SERIALNUMBER = 'СВ-15-778899'"));
            Assert.Equal("Холодная вода", app.Scalar("SELECT R.DEVICERES_RES FROM DEVICERES R JOIN DEVICE D ON D.DEVICE_ID = R.DEVICE_ID WHERE D.DEVICE_SERIALNUMBER = 'СВ-15-778899'"));
            // The VMS row is keyed by the agreement number, the month and year of the payment
            // period set in Import, and the house FIAS.
            Assert.Equal(1200.0, Convert.ToDouble(app.Scalar("SELECT V.VMS_ELECTRICITY2 FROM VMS V JOIN AGREEMENT A ON A.AGREEMENT_ID = V.AGREEMENT_ID WHERE A.AGREEMENT_NUMBER = 'ДУ-7/2025' AND V.VMS_MONTH = 11 AND V.VMS_YEAR = 2026 AND V.VMS_HOMEFIAS = '0c5b2444-70a0-4932-980c-b4dc0d3f02b5'")));
            Assert.Equal("Соответствует", app.Scalar("SELECT IQPS_COLDWATER1 FROM IQPS WHERE IQPS_MONTH = 11"));
            // One payment document number carries two service lines, and the next assertion checks
            // the total of one of them.
            Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM PAYMENTDOCSERVICES WHERE PAYMENTDOC_NUMBER = '00100200300-1126'")));
            Assert.Equal(352.0, Convert.ToDouble(app.Scalar("SELECT PAYMENTDOC_TOTALPAY FROM PAYMENTDOCSERVICES WHERE PAYMENTDOC_SERVICENAME = 'Холодное водоснабжение'")));
            // The same portal data imported again gives the same rows, not a second copy of them.
            Func<string> counts = () => string.Join(" ", new[] { "MKDSPECIFIED", "ACCOUNTTOPAYER", "ACCOUNTDATAHOME", "PAYMENTDOC", "PAYMENTDOCSERVICES", "DEVICE", "DEVICEACCOUNT", "DEVICERES" }.Select(t => app.Scalar("SELECT COUNT(*) FROM " + t)));
            string once = counts();
            // Same user, same portal data. Any table that grows here means rows were inserted
            // again instead of matched.
            Assert.Contains("Загрузка завершена.", Import("+7(900)0000001", "secret1"));
            Assert.Equal(once, counts());
        }

        /// <summary>
        /// The second user lacks the metering-device function and imports with a FIAS filter for
        /// one house.
        /// </summary>
        [Fact]
        public void SectionWithoutItsFunctionIsSkippedAndFiasFilterKeepsOneHouse()
        {
            // The second user lacks the devices function; the filter names the house on ул Мира, whose address the
            // account search finds through the FIAS lookup (Fias24Uri).
            string log = Import("+7(900)0000002", "secret2", "e3b0c442-98fc-4c14-9afb-f4c8996fb924");

            // The missing function shows up only as a log message. The next line shows the import
            // still completes, so the devices section is skipped rather than the whole run
            // aborted.
            Assert.Contains("Для выполнения операции у пользователя должна быть функция:", log);
            Assert.Contains("Загрузка завершена.", log);
            Assert.Equal(0, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM DEVICE")));
            // LIST is Firebird's aggregate that joins values with commas, so getting back exactly
            // one GUID proves exactly one house row was written.
            Assert.Equal("e3b0c442-98fc-4c14-9afb-f4c8996fb924", app.Scalar("SELECT LIST(HOME_FIAS) FROM HOME"));
            // Only the account of the filtered house is imported.
            Assert.Equal("100200301", app.Scalar("SELECT LIST(ACCOUNTDATA_NUMBER) FROM ACCOUNTDATA"));
        }

        /// <summary>
        /// Seeds a new house, a house the portal already knows, an account with a payer and a meter
        /// on that second house, and an extra service type. It then calls the export methods of
        /// GisGkhHttpClient and checks what the portal received and now returns.
        /// </summary>
        [Fact]
        public void ExportSendsHousesAccountsDevicesAndServicesOfDatabase()
        {
            // The service type exists only in the database, so SynchronizeAdditionalServices has
            // to send it (checked further down). RETURNING is there only because Scalar reads one
            // value back.
            app.Scalar("INSERT INTO MKDADDSERVICESTYPE (MKDADDSERVICESTYPE_NAME, MKDADDSERVICESTYPE_ISACTUAL, MKDADDSERVICESTYPE_UNIT) VALUES ('Охрана подъезда', 'Да', 'мес') RETURNING MKDADDSERVICESTYPE_ID");
            // A house the portal lacks (ул Карла Маркса) and one it holds with another commissioning year (ул Ленина), where
            // flat 7 gets an account and a cold-water meter.
            var newHome = app.Scalar("INSERT INTO HOME (HOME_ADDRESS, HOME_FIAS, HOME_OKTMO) VALUES ('г Красноярск, ул Карла Маркса, д. 3', '7d0a5f53-2c4e-4c2b-9f0e-3a1b2c3d4e5f', '04701000') RETURNING HOME_ID");
            // This FIAS is one the portal already holds, so the export edits the house with a PUT
            // instead of creating it.
            var oldHome = app.Scalar("INSERT INTO HOME (HOME_ADDRESS, HOME_FIAS, HOME_OKTMO) VALUES ('г Красноярск, ул Ленина, д. 10', '0c5b2444-70a0-4932-980c-b4dc0d3f02b5', '04701000') RETURNING HOME_ID");
            // MKD_YEARCOMMIS is what the export sends as operationYear: 1990 for the created house
            // and 1976 for the edited one, as asserted below.
            app.Scalar("INSERT INTO MKD (HOME_ID, MKDTYPE_ID, MKD_YEARCOMMIS, MKD_SHOME, MKD_NUMFLOORMX, MKD_UNDERGROUNDFLOORCOUNT, MKD_CULTURALHERITAGE, MKD_STATE) VALUES (" + newHome + ", 1, 1990, 1500.5, 5, '1', '0', 'Исправный') RETURNING MKD_ID");
            app.Scalar("INSERT INTO MKD (HOME_ID, MKDTYPE_ID, MKD_YEARCOMMIS, MKD_SHOME, MKD_NUMFLOORMX, MKD_UNDERGROUNDFLOORCOUNT, MKD_CULTURALHERITAGE, MKD_STATE) VALUES (" + oldHome + ", 1, 1976, 3560.4, 9, '1', '0', 'Исправный') RETURNING MKD_ID");
            // An account of type 'ЛС УО' on the existing house. The export sends this type as
            // accountType MANAGEMENT.
            var account = app.Scalar("INSERT INTO ACCOUNTDATA (ACCOUNTDATA_NUMBER, ACCOUNTDATA_FIAS, ACCOUNTDATA_TYPE, ACCOUNTDATA_TOTALSQUARE, ACCOUNTDATA_LIVECNT) VALUES ('500600700', '0c5b2444-70a0-4932-980c-b4dc0d3f02b5', 'ЛС УО', 48.2, 2) RETURNING ACCOUNTDATA_ID");
            // Premise 7 with a 100 share ties the account to flat 7.
            app.Scalar("INSERT INTO ACCOUNTDATAHOME (ACCOUNTDATA_ID, ACCOUNTDATAHOME_PREMISENUM, ACCOUNTDATAHOME_SHARE) VALUES (" + account + ", '7', 100) RETURNING ACCOUNTDATAHOME_ID");
            var payer = app.Scalar("INSERT INTO PAYER (PAYER_LASTNAME, PAYER_FIRSTNAME) VALUES ('Орлова', 'Мария') RETURNING PAYER_ID");
            // The payer is linked through ACCOUNTTOPAYER, and its last name appears in the account
            // body sent to the portal.
            app.Scalar("INSERT INTO ACCOUNTTOPAYER (ACCOUNTDATA_ID, PAYER_ID) VALUES (" + account + ", " + payer + ") RETURNING ACCOUNTTOPAYER_ID");
            // An individual meter on the existing house, flat 7. The export posts it to
            // /devices/apartments.
            var device = app.Scalar("INSERT INTO DEVICE (DEVICE_TYPE, DEVICE_HOUSETYPE, DEVICE_FIAS, DEVICE_APARTMENT, DEVICE_SERIALNUMBER, DEVICE_MARK, DEVICE_MODEL, DEVICE_DATESTART, DEVICE_DATELASTCHECK, DEVICE_CHECKINTERVAL, DEVICE_REMOTE, DEVICE_STATUS) VALUES ('Индивидуальный', 'Многоквартирный', '0c5b2444-70a0-4932-980c-b4dc0d3f02b5', '7', 'ВК-20-112233', 'Пульсар', 'ВК-20', '2025-03-01', '2025-02-15', '6', 'Нет', 'Активный') RETURNING DEVICE_ID");
            // Links the meter to the account by account number, and that number comes back in the
            // device body's accounts list.
            app.Scalar("INSERT INTO DEVICEACCOUNT (DEVICE_ID, DEVICEACCOUNT_NUMBER) VALUES (" + device + ", '500600700') RETURNING DEVICEACCOUNT_ID");
            // The base reading is stored as the text '15' and is sent as the number 15.0 in
            // customMetering1.
            app.Scalar("INSERT INTO DEVICERES (DEVICE_ID, DEVICERES_RES, DEVICERES_T1, DEVICERES_TYPE) VALUES (" + device + ", 'Холодная вода', '15', 'BASE') RETURNING DEVICERES_ID");
            // Phone sign-in as the first user, with account export by account and device export
            // switched on. House export is switched on separately on the next line.
            var setting = new GisGkhHttpExportSetting { Login = "+7(900)0000001", Password = "secret1", AuthType = EsiaAuthType.Phone, INN = "2465000010", OGRN = "1022402000010", CustomNsi = true, Account = FenveVik.Controls.Enums.AccountUnloadingMethod.ACCOUNT, Device = true };
            setting.House.Houses = true;

            // ExportGisGkhInThreadHttp: the client signs in; past the licence checks come these calls.
            var client = new GisGkhHttpClient(setting);
            // Called first, as in the export. The FiasHouseList it fills is passed again to the
            // portal searches below.
            client.GetFiasHouseList();
            client.ImportHouses();
            client.ImportAccounts();
            client.ImportDevices();
            client.SynchronizeAdditionalServices();

            // Each line of the portal's log is one JSON object with the method, path and raw body
            // of a request it received.
            var sent = File.ReadAllLines(Path.Combine(logDir, "requests.jsonl")).Select(Newtonsoft.Json.Linq.JObject.Parse).ToList();
            // Finds the request by method and path suffix and parses its body. Single throws when
            // there are none or several, so every lookup also asserts that the endpoint was called
            // exactly once.
            Func<string, string, Newtonsoft.Json.Linq.JObject> body = (method, path) => sent
                .Where(r => (string)r["method"] == method && ((string)r["path"]).EndsWith(path))
                .Select(r => Newtonsoft.Json.Linq.JObject.Parse((string)r["body"])).Single();
            var created = body("POST", "/services/houses");
            Assert.Equal("7d0a5f53-2c4e-4c2b-9f0e-3a1b2c3d4e5f", (string)created["address"]["house"]["guid"]);
            Assert.Equal(1990, (int)created["operationYear"]);
            Assert.NotNull((string)created["olsonTZ"]["guid"]);
            // The OKTMO goes out as a portal GUID, not the code held in HOME_OKTMO, so the client
            // resolved the code through the portal.
            Assert.Equal("b6000000-0000-4000-8000-000000000001", (string)created["oktmo"]["guid"]);
            var edited = body("PUT", "/services/houses");
            // The edit names the house by the portal's own house GUID, not by its FIAS.
            Assert.Equal("a1000000-0000-4000-8000-000000000001", (string)edited["houseGuid"]);
            Assert.Equal(1976, (int)edited["operationYear"]);
            var opened = body("POST", "/services/accounts");
            Assert.Equal("500600700", (string)opened["accountNumber"]);
            Assert.Equal("MANAGEMENT", (string)opened["accountType"]);
            Assert.Equal("Орлова", (string)opened["payer"]["lastName"]);
            // The management agreement GUID is not in the database, so it comes from the portal.
            Assert.Equal("aa000000-0000-4000-8000-000000000001", (string)opened["agreementManagementInfo"]["guid"]);
            // The meter's fields sit inside the "device" object of the posted body.
            var meter = (Newtonsoft.Json.Linq.JObject)body("POST", "/devices/apartments")["device"];
            Assert.Equal("ВК-20-112233", (string)meter["deviceNumber"]);
            Assert.Equal("500600700", (string)meter["accounts"][0]["accountNumber"]);
            Assert.Equal(15.0, (double)meter["baseMeteringList"][0]["customMetering1"]);
            // The portal keeps what was sent: its searches return the new house, account and device.
            Assert.Contains(client.Service.GetHouseList(client.FiasHouseList, 100), h => h.Address.House.HouseGuid == "7d0a5f53-2c4e-4c2b-9f0e-3a1b2c3d4e5f");
            Assert.Contains(client.Service.GetAccountListLazy(client.FiasHouseList), x => x.AccountNumber == "500600700");
            Assert.Contains(client.Service.GetDeviceList(client.Service.GetAddressChainHouseCustom("0c5b2444-70a0-4932-980c-b4dc0d3f02b5")).Items, x => x.DeviceNumber == "ВК-20-112233");
            // The path suffix includes the matrix parameter, so the match depends on the client
            // adding it exactly like this.
            var service = body("POST", "/additional/service/types;forceSaveOnSpellErrors=true");
            Assert.Equal("Охрана подъезда", (string)service["name"]);
            Assert.Equal("мес", (string)service["dimensionsUnit"]["dimensionsUnitString"]);
            // The table is written back from the portal's list, which now holds what was sent.
            Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM MKDADDSERVICESTYPE WHERE MKDADDSERVICESTYPE_NAME IN ('Охрана подъезда', 'Консьерж')")));
        }

        /// <summary>
        /// Kills the portal only if it is still running, then releases the process handle. The
        /// working directory is restored before the application directory is disposed.
        /// </summary>
        public void Dispose()
        {
            if (!portal.HasExited) portal.Kill();
            portal.Dispose();
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
