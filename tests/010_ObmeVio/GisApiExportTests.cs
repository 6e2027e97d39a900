using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using FenveVik.Export;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;
using Tests.GkhImport009;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J5.3: the export "ГИС ЖКХ (АПИ)" against the GIS API stand-in (stubs/GisGkhApiServer, its own process). The
    /// run starts at the client calls that follow the licence checks (the licence server refuses, the certificate
    /// picker can't open under Mono), with a certificate made with openssl.
    /// </summary>
    public class GisApiExportTests : IDisposable
    {
        private readonly Process server = GisApiImportTests.StartServer();
        private readonly ExportTests export = new ExportTests();

        private string Export(string ogrn, Action<GisGkhExportSetting> alsoSet = null)
        {
            export.Open("5001000001");
            var setting = (GisGkhExportSetting)ExportTests.AllControls(export.screen).OfType<PropertyGrid>().Select(g => g.SelectedObject).First(o => o is GisGkhExportSetting);
            setting.OGRN = ogrn;
            setting.TimeZone = GisGkhExportSetting.TimeZonesEnum.Moscow;
            setting.HouseData = GisGkhExportSetting.OGFActionKind.Export;
            setting.Charter = GisGkhExportSetting.CharterActionKind.Create;
            setting.ExportLS = true;
            setting.ExportPrUch = true;
            setting.ExportProt = true;
            setting.ExportKomUsl = true;
            alsoSet?.Invoke(setting);
            var certificate = new X509Certificate2Collection(GisApiImportTests.Certificate(export.app));
            var dbInfo = new FbDBInfo();

            // On a thread of its own, as the export screen runs it; the log is written through the window.
            var thread = new System.Threading.Thread(() => export.screen.ExportGisGkhApiClient(dbInfo, RepositoryFactory.CreateRepository(dbInfo), "5001000001", () => certificate, () => certificate));
            thread.Start();
            while (!thread.Join(50)) Application.DoEvents();
            Application.DoEvents();
            return ExportTests.AllControls(export.screen).OfType<ObmeVio.Controls.MyTextBox>().Select(t => t.Text).First(t => t.Contains("ОГРН"));
        }

        [Fact]
        public void HousesAndAccountsOfDatabaseReachTheService()
        {
            long home = Convert.ToInt64(export.app.Scalar("INSERT INTO HOME (HOME_FIAS, HOME_ADDRESS) VALUES ('7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d', 'г. Город, ул. Новая, 5') RETURNING HOME_ID"));
            long mkd = Convert.ToInt64(export.app.Scalar("INSERT INTO MKD (HOME_ID, MKD_YEARCOMMIS, MKD_SHOME, MKD_NUMFLOORMX, MKD_IMPORTTYPE) VALUES (" + home + ", 1990, 3456.7, 12, 1) RETURNING MKD_ID"));
            export.app.Scalar("INSERT INTO MKDSERVICEINPUTS (MKD_ID, MKDSERVICEINPUTS_NUMBER, MKDSERVICEINPUTS_MARK, MKDSERVICEINPUTS_DATEON) VALUES (" + mkd + ", 'ПУ-5001', 'СХВ-15', '2021-05-01') RETURNING MKDSERVICEINPUTS_ID");
            long protocol = Convert.ToInt64(export.app.Scalar("INSERT INTO VOTINGPROTOKOL (MKD_ID, VOTINGPROTOKOL_NUMBER, VOTINGPROTOKOL_DATE) VALUES (" + mkd + ", '7', '2022-03-15') RETURNING VOTINGPROTOKOL_ID"));
            export.app.Scalar("INSERT INTO VOTINGPROTOKOLRES (VOTINGPROTOKOL_ID, VOTINGPROTOKOLRES_QUESTION, VOTINGPROTOKOLRES_RESULT, VOTINGPROTOKOLRES_VOICET, VOTINGPROTOKOLRES_VOICEF, VOTINGPROTOKOLRES_VOICEN) VALUES (" + protocol + ", 'Выбор совета дома', 'Решение принято', 40, 5, 3) RETURNING VOTINGPROTOKOLRES_ID");
            export.app.Scalar("INSERT INTO OKEI (OKEI_CODE, OKEI_NAME) VALUES ('113', 'Кубический метр') RETURNING OKEI_ID");
            long service = Convert.ToInt64(export.app.Scalar("INSERT INTO MKDSERVICESTYPE (MKDSERVICESTYPE_NAME, MKDSERVICESTYPE_ISACTUAL, MKDSERVICESTYPE_SERVICES, MKDSERVICESTYPE_OKEI, MKDSERVICESTYPE_ORDER) VALUES ('Холодная вода', 'Да', 'Холодное водоснабжение', 'Кубический метр', '1') RETURNING MKDSERVICESTYPE_ID"));
            export.app.Scalar("INSERT INTO MKDSERVICESRESOURCE (MKDSERVICESTYPE_ID, MKDSERVICESTYPE_RESOURCE) VALUES (" + service + ", 'Питьевая вода') RETURNING MKDSERVICESRESOURCE_ID");
            export.app.Scalar("INSERT INTO ACCOUNTDATA (ACCOUNTDATA_NUMBER, ACCOUNTDATA_FIAS, ACCOUNTDATA_TOTALSQUARE) VALUES ('500001', '7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d', 48.2) RETURNING ACCOUNTDATA_ID");

            // The charter and the owners' protocol are read from the firm's folders of the house.
            var folders = new GisGkhFilePathHelperObsolete("5001000001");
            foreach (var folder in new[] { folders.GetMKDManageCharterPath("г. Город, ул. Новая, 5"), folders.GetMKDOwnersProtocolPath("г. Город, ул. Новая, 5") })
            {
                System.IO.Directory.CreateDirectory(folder);
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Устав.txt"), "Устав дома");
            }

            var log = Export(GisApiImportTests.Ogrn);

            Assert.False(log.Contains("ОШИБКА"), log);
            var said = new List<string>();
            while (said.LastOrDefault()?.StartsWith("importMunicipalServices") != true) said.Add(GisApiImportTests.Said(server));
            Assert.Equal(2, said.Count(l => l.StartsWith("file PUT Устав.txt -> ")));
            Assert.Contains("importCharterData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d AttachmentCharter=1", said);
            Assert.Contains("importHouseUOData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d TotalSquare=3456.7 UsedYear=1990 FloorCount=12", said);
            Assert.Contains("importAccountData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d AccountNumber=500001", said);
            Assert.Contains("importMeteringDeviceData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d MeteringDeviceNumber=ПУ-5001 MeteringDeviceStamp=СХВ-15", said);
            Assert.Contains("importVotingProtocol FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d ProtocolNum=7 ProtocolDate=2022-03-15 Decisions=Выбор совета дома:40/5/3:M", said);
            // Registry 51 given back by the service is written over the database's services.
            Assert.Equal("Холодное водоснабжение", export.app.Scalar("SELECT MKDSERVICESTYPE_SERVICES FROM MKDSERVICESTYPE WHERE MKDSERVICESTYPE_ID <> " + service + " AND MKDSERVICESTYPE_NAME = 'Холодная вода'"));
            Assert.Equal("importMunicipalServices MainMunicipalServiceName=Холодная вода MunicipalServiceRef=Холодное водоснабжение OKEI=113 MunicipalResourceRef=Питьевая вода", said.Last());
        }

        [Fact]
        public void WorkingListOfContractManagedHouseReachesTheService()
        {
            // A house that the service has as managed by the organisation's management contract (the export places the house's
            // data first), its works for 2025, and the registries read: house state (24), time zone (32), the firm's works (59).
            const string fias = "3f2e1d0c-9b8a-4c7d-8e6f-5a4b3c2d1e0f", address = "г. Город, ул. Полевая, 3";
            long home = Convert.ToInt64(export.app.Scalar("INSERT INTO HOME (HOME_FIAS, HOME_ADDRESS) VALUES ('" + fias + "', '" + address + "') RETURNING HOME_ID"));
            long mkd = Convert.ToInt64(export.app.Scalar("INSERT INTO MKD (HOME_ID, MKD_YEARCOMMIS, MKD_SHOME, MKD_NUMFLOORMX, MKD_IMPORTTYPE) VALUES (" + home + ", 2001, 2500, 9, 1) RETURNING MKD_ID"));
            foreach (var item in new[] { "24 Исправный", "32 Москва", "59 Уборка придомовой территории" })
            {
                long nsi = Convert.ToInt64(export.app.Scalar("INSERT INTO NSI (NSI_REGISTRYNUMBER) VALUES ('" + item.Split(' ')[0] + "') RETURNING NSI_ID"));
                export.app.Scalar("INSERT INTO NSIITEM (NSI_ID, NSIITEM_CODE, NSIITEM_GUID, NSIITEM_VALUE, NSIITEM_ISACTUAL) VALUES (" + nsi + ", '1', '" + Guid.NewGuid() + "', '" + item.Substring(3) + "', 1) RETURNING NSIITEM_ID");
            }
            export.app.Scalar("INSERT INTO MKDCOMPLETEWORK (MKD_ID, MKDCOMPLETEWORK_WORKNAME, MKDCOMPLETEWORK_FROM, MKDCOMPLETEWORK_TO, MKDCOMPLETEWORK_PLANWORKCOST) VALUES (" + mkd + ", 'Уборка придомовой территории', '2025-01-01', '2025-12-01', 12000) RETURNING MKDCOMPLETEWORK_ID");
            // The basis of the works is read from the house's folder.
            string folder = new GisGkhFilePathHelperObsolete("5001000001").GetMKDWorkingListBasePath(address);
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Основание.txt"), "Решение собрания о перечне работ");

            var log = Export(GisApiImportTests.Ogrn, s =>
            {
                s.UpdateNSI = false;
                s.Charter = GisGkhExportSetting.CharterActionKind.None;
                s.HouseData = GisGkhExportSetting.OGFActionKind.None;
                s.ExportLS = s.ExportPrUch = s.ExportProt = s.ExportKomUsl = false;
                s.ExportVRPlan = true;
            });

            Assert.False(log.Contains("ОШИБКА"), log);
            var said = new List<string>();
            while (said.LastOrDefault()?.StartsWith("importWorkingList") != true) said.Add(GisApiImportTests.Said(server));
            Assert.Contains(said, l => l.StartsWith("file PUT Основание.txt -> "));
            Assert.Equal("importWorkingList FIASHouseGuid=" + fias + " ContractGUID=e5f6a7b8-0000-4000-8000-000000003001 MonthYearFrom=1.2025 MonthYearTo=12.2025 WorkListGUID= WorkListItem=1:Уборка придомовой территории:TotalCost=12000", said.Last());
        }

        [Fact]
        public void UnknownOgrnIsReportedInLog()
        {
            var log = Export("1027700000005");

            Assert.Contains("Организация с ОГРН 1027700000005 не найдена в реестре", log);
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
            export.Dispose();
        }
    }
}
