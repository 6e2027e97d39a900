using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using GkhImport;
using GkhImport.Form;
using GkhImport.FormSetting;
using Xunit;

namespace Tests.GkhImport009
{
    /// <summary>
    /// J4.3 gis_api: the import "АПИ ГИС ЖКХ" against the GIS API stand-in (stubs/GisGkhApiServer, its own process on
    /// the tests' GisGkhApiUrl and FiasUrl). Under Mono the certificate picker can't open, so the run begins behind it:
    /// GisGkhApiClient.Initialize gets a certificate made with openssl, then the calls Form_gis_api.FillDataBase makes.
    /// </summary>
    public class GisApiImportTests : IDisposable
    {
        /// <summary>
        /// OGRN handed to Client.Initialize.
        /// </summary>
        internal const string Ogrn = "1025001000017";
        /// <summary>
        /// FIAS identifier that the assertions use to pick the house, its works and its meter.
        /// </summary>
        internal const string Fias1 = "0c5b2444-70a0-4932-980c-b4dc0d3f02b5";

        /// <summary>
        /// Field initializers run in this order before the constructor body, so the server is up
        /// and NewApp has set the culture and the current directory and closed any earlier
        /// connection before the settings load.
        /// </summary>
        private readonly Process server = StartServer();
        private readonly AppDir app = ImportRun.NewApp();
        private readonly X509Certificate2 certificate;

        public GisApiImportTests()
        {
            // As the program's start: its settings (the folder the attachments go to).
            FenveVik.AppSettings.AppSetting.LoadSetting();
            // Assigned here rather than as a field initializer because it needs app.Path.
            certificate = Certificate(app);
        }

        internal static Process StartServer()
        {
            var server = Process.Start(new ProcessStartInfo("mono", "GisGkhApiServer.exe 18092")
            { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true });
            // The first line must be the greeting, otherwise the test fails before any import
            // runs.
            Assert.StartsWith("GIS GKH API stand-in", Said(server));
            return server;
        }

        /// <summary>
        /// The pfx that TestCertificate.MakePfx writes into the certs folder is opened with the
        /// password "1", also passed to MakePfx; Exportable keeps the private key exportable.
        /// </summary>
        internal static X509Certificate2 Certificate(AppDir app) =>
            new X509Certificate2(TestCertificate.MakePfx(Path.Combine(app.Path, "certs"), "5001000001", "Test firm", "1"), "1", X509KeyStorageFlags.Exportable);

        /// <summary>The next line the stand-in printed (one a request).</summary>
        internal static string Said(Process server)
        {
            // The read is bounded by a 20 second wait, so a silent server fails the test instead
            // of hanging it; Result is null if the output stream has ended.
            Task<string> line = server.StandardOutput.ReadLineAsync();
            Assert.True(line.Wait(TimeSpan.FromSeconds(20)), "the GIS API stand-in said nothing");
            return line.Result;
        }

        /// <summary>
        /// Initialize comes first, and ExportHouseList and ExportHouse always run, in that order
        /// around the contracts step; every other step runs only when its setting flag is on. The
        /// finally block closes the database connection even if a step throws.
        /// </summary>
        private List<string> Import(Setting_gis_api setting)
        {
            var log = new List<string>();
            try
            {
                using (var form = (Form_gis_api)ImportBase.Create(ImportType.gis_api, setting))
                {
                    // Attached before Initialize so that messages from every step end up in the
                    // returned log.
                    form.Client.LogHandler = (s, e) => log.Add(e.Message);
                    form.Client.Initialize(certificate, certificate, setting.OGRN);
                    if (setting.UpdateNSI) form.Client.UpdateNsi();
                    form.Client.ExportHouseList(setting.MkdCount);
                    if (setting.DU) form.Client.ExportContractsData(setting.INN, setting.DownloadFiles);
                    form.Client.ExportHouse(setting.OGF, setting.Entrance, setting.Premises);
                    if (setting.LC) form.Client.ExportAccountsData();
                    if (setting.VoitingProtocols) form.Client.ExportProtocols(setting.DownloadFiles);
                    if (setting.WorkPlan) form.Client.ExportWorkPlans();
                    if (setting.PU) form.Client.ExportMeteringDevices(setting.DownloadFiles);
                    if (setting.DOI) form.Client.ExportPublicPropertyContracts(setting.DownloadFiles, setting.INN);
                    if (setting.PaymentDocuments) form.Client.ExportPaymentDocuments(setting.Month, setting.Year);
                    if (setting.Notifications) form.Client.ExportPaymentNotifications(setting.Month, setting.Year);
                }
            }
            finally { ImportRun.CloseDatabase(); }
            return log;
        }

        [Fact]
        public void HousesAccountsAndDevicesAreWrittenToDatabase()
        {
            // Besides OGRN, INN and time zone, only payment documents and notifications are
            // switched on here; the other flags keep the values a new Setting_gis_api has.
            var setting = new Setting_gis_api { OGRN = Ogrn, INN = "5001000001", TimeZone = FenveVik.Export.GisGkhExportSetting.TimeZonesEnum.Moscow };
            // The payment documents of March 2024 and the payments made on them.
            setting.PaymentDocuments = setting.Notifications = true;
            // Month 3 of 2024 is the period of the documents numbered with the suffix -202403.
            setting.Month = 3;
            setting.Year = 2024;

            var log = Import(setting);

            // On failure the whole log is shown as the message.
            Assert.False(log.Exists(l => l.Contains("ОШИБКА")), string.Join("\n", log));
            Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM HOME H JOIN MKD M ON M.HOME_ID = H.HOME_ID")));
            Assert.Equal(1975, Convert.ToInt32(app.Scalar("SELECT M.MKD_YEARCOMMIS FROM HOME H JOIN MKD M ON M.HOME_ID = H.HOME_ID WHERE H.HOME_FIAS = '" + Fias1 + "' AND H.HOME_ADDRESS = 'г. Город, ул. Лесная, 1'")));
            Assert.Equal("Петрова", app.Scalar("SELECT P.PAYER_LASTNAME FROM ACCOUNTDATA A JOIN ACCOUNTTOPAYER AP ON AP.ACCOUNTDATA_ID = A.ACCOUNTDATA_ID JOIN PAYER P ON P.PAYER_ID = AP.PAYER_ID WHERE A.ACCOUNTDATA_NUMBER = '200001'"));
            // The meter's certificate from the file store, in the firm's folder of the program.
            string files = FenveVik.AppSettings.AppSetting.PathSetting.FilesPath + @"\5001000001\ГИС ЖКХ";
            // Single fails when the file is missing or found twice; the folder is deleted before
            // the text is compared, so a mismatch still leaves no files behind.
            string certificateText = File.ReadAllText(Directory.GetFiles(files, "Акт ввода ПУ-1001.txt", SearchOption.AllDirectories).Single());
            Directory.Delete(files, true);
            Assert.Equal("Акт ввода в эксплуатацию прибора учета ПУ-1001", certificateText);
            // The house's list of works for 2024 with its plan (times a month), one row a work.
            const string works = " FROM MKDCOMPLETEWORK W JOIN MKD M ON M.MKD_ID = W.MKD_ID JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_FIAS = '" + Fias1 + "'";
            Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*)" + works)));
            // CAST AS INTEGER drops the fractional part of the stored numbers so the joined string
            // can be compared exactly; the two dates are compared as stored.
            Assert.Equal("4|350|4200|2024-01-01|2024-12-01", app.Scalar("SELECT CAST(W.MKDCOMPLETEWORK_PLANCOUNT AS INTEGER) || '|' || CAST(W.MKDCOMPLETEWORK_PLANPRICE AS INTEGER) || '|' || CAST(W.MKDCOMPLETEWORK_PLANWORKCOST AS INTEGER) || '|' || W.MKDCOMPLETEWORK_FROM || '|' || W.MKDCOMPLETEWORK_TO" + works + " AND W.MKDCOMPLETEWORK_WORKNAME = 'Уборка лестничных клеток'"));
            Assert.Equal("СГВ-15", app.Scalar("SELECT D.MKDSERVICEINPUTS_MARK FROM MKDSERVICEINPUTS D JOIN MKD M ON M.MKD_ID = D.MKD_ID JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE D.MKDSERVICEINPUTS_NUMBER = 'ПУ-1001' AND H.HOME_FIAS = '" + Fias1 + "'"));
            // Account 100001 (52.3 m2): 30.50 and 5.20 a m2 for the two housing services, paid on 10 April.
            Assert.Equal("Выставлен", app.Scalar("SELECT PAYMENTDOC_STATE FROM PAYMENTDOC WHERE ACCOUNTDATA_NUMBER = '100001' AND PAYMENTDOC_NUMBER = '100001-202403' AND PAYMENTDOC_MONTH = 3 AND PAYMENTDOC_YEAR = 2024"));
            // 52.3 m2 × 30.50 = 1595.15 for the maintenance service.
            Assert.Equal(1595.15, Convert.ToDouble(app.Scalar("SELECT PAYMENTDOC_TOTALPAY FROM PAYMENTDOCSERVICES WHERE PAYMENTDOC_NUMBER = '100001-202403' AND MKDSERVICESTYPE_NAME = 'Содержание жилого помещения'")));
            // The payment covers both services: 52.3 × (30.50 + 5.20) = 52.3 × 35.70 = 1867.11.
            Assert.Equal(1867.11, Convert.ToDouble(app.Scalar("SELECT PAYMENTNOTIFICATION_SUMM FROM PAYMENTNOTIFICATIONS WHERE PAYMENTNOTIFICATION_DOCNUMBER = '100001-202403' AND PAYMENTNOTIFICATION_DATE = '2024-04-10'")));
            // The repair service's part of that payment: 52.3 × 5.20 = 271.96.
            Assert.Equal(271.96, Convert.ToDouble(app.Scalar("SELECT A.ACKNOWLEDGMENT_SUMM FROM ACKNOWLEDGMENT A JOIN PAYMENTNOTIFICATIONS N ON N.PAYMENTNOTIFICATION_ID = A.PAYMENTNOTIFICATION_ID WHERE N.PAYMENTNOTIFICATION_DOCNUMBER = '100001-202403' AND A.ACKNOWLEDGMENT_SERVICENAME = 'Текущий ремонт жилого помещения'")));
            // Both accounts got their March document.
            Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM PAYMENTDOC WHERE PAYMENTDOC_NUMBER IN ('100001-202403', '200001-202403')")));
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
            app.Dispose();
        }
    }
}
