/*
 * Checks the export to the GIS API client against a separate server process started by
 * GisApiImportTests.StartServer. An ExportTests instance supplies the folder, database, licence
 * and screen. Export opens the screen once, takes the GisGkhExportSetting from the screen's
 * property grids, applies default options and any changes a test passes, then calls
 * ExportGisGkhApiClient on a worker thread with a certificate made for the test. It pumps UI
 * messages until that thread ends and returns the log text. Each test then reads the server's log
 * of calls line by line through GisApiImportTests.Said up to the call it expects last, and checks
 * those lines.
 */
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
        /// <summary>
        /// One server per test instance; Dispose kills it.
        /// </summary>
        private readonly Process server = GisApiImportTests.StartServer();
        /// <summary>
        /// Used as a plain object here: its constructor sets up the folder, working directory and
        /// settings, and its Open shows the screen.
        /// </summary>
        private readonly ExportTests export = new ExportTests();

        private string Export(string ogrn, Action<GisGkhExportSetting> change = null)
        {
            // Open runs only on the first call in a test, so a second Export reuses the same
            // screen, firm and licence.
            if (export.screen == null) export.Open("5001000001");
            // Takes the first property grid whose selected object is the GIS export setting, since
            // the other pages' grids hold other setting types.
            var setting = (GisGkhExportSetting)ExportTests.AllControls(export.screen).OfType<PropertyGrid>().Select(g => g.SelectedObject).First(o => o is GisGkhExportSetting);
            setting.OGRN = ogrn;
            setting.TimeZone = GisGkhExportSetting.TimeZonesEnum.Moscow;
            setting.HouseData = GisGkhExportSetting.OGFActionKind.Export;
            setting.Charter = GisGkhExportSetting.CharterActionKind.Create;
            setting.ExportLS = true;
            setting.ExportPrUch = true;
            setting.ExportProt = true;
            setting.ExportKomUsl = true;
            setting.ExportNach = true;
            setting.ExportOpl = true;
            // Applied after the defaults, so a test names only the options it changes.
            change?.Invoke(setting);
            // Both certificate callbacks return this same collection, built from the certificate
            // that GisApiImportTests.Certificate makes in the app folder.
            var certificate = new X509Certificate2Collection(GisApiImportTests.Certificate(export.app));
            var dbInfo = new FbDBInfo();

            // On a thread of its own, as the export screen runs it; the log is written through the window.
            var thread = new System.Threading.Thread(() => export.screen.ExportGisGkhApiClient(dbInfo, RepositoryFactory.CreateRepository(dbInfo), "5001000001", () => certificate, () => certificate));
            thread.Start();
            while (!thread.Join(50)) Application.DoEvents();
            // One more pass handles anything queued just before the thread ended.
            Application.DoEvents();
            // The log box is the first one whose text mentions ОГРН.
            return ExportTests.AllControls(export.screen).OfType<ObmeVio.Controls.MyTextBox>().Select(t => t.Text).First(t => t.Contains("ОГРН"));
        }

        [Fact]
        public void HousesAndAccountsOfDatabaseReachTheService()
        {
            // Its FIAS id appears in every expected service call below, and the area, year and
            // floor count appear in importHouseUOData.
            long home = Convert.ToInt64(export.app.Scalar("INSERT INTO HOME (HOME_FIAS, HOME_ADDRESS) VALUES ('7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d', 'г. Город, ул. Новая, 5') RETURNING HOME_ID"));
            long mkd = Convert.ToInt64(export.app.Scalar("INSERT INTO MKD (HOME_ID, MKD_YEARCOMMIS, MKD_SHOME, MKD_NUMFLOORMX, MKD_IMPORTTYPE) VALUES (" + home + ", 1990, 3456.7, 12, 1) RETURNING MKD_ID"));
            // The metering device and the voting protocol, with one question voted 40/5/3, feed
            // importMeteringDeviceData and importVotingProtocol.
            export.app.Scalar("INSERT INTO MKDSERVICEINPUTS (MKD_ID, MKDSERVICEINPUTS_NUMBER, MKDSERVICEINPUTS_MARK, MKDSERVICEINPUTS_DATEON) VALUES (" + mkd + ", 'ПУ-5001', 'СХВ-15', '2021-05-01') RETURNING MKDSERVICEINPUTS_ID");
            long protocol = Convert.ToInt64(export.app.Scalar("INSERT INTO VOTINGPROTOKOL (MKD_ID, VOTINGPROTOKOL_NUMBER, VOTINGPROTOKOL_DATE) VALUES (" + mkd + ", '7', '2022-03-15') RETURNING VOTINGPROTOKOL_ID"));
            export.app.Scalar("INSERT INTO VOTINGPROTOKOLRES (VOTINGPROTOKOL_ID, VOTINGPROTOKOLRES_QUESTION, VOTINGPROTOKOLRES_RESULT, VOTINGPROTOKOLRES_VOICET, VOTINGPROTOKOLRES_VOICEF, VOTINGPROTOKOLRES_VOICEN) VALUES (" + protocol + ", 'Выбор совета дома', 'Решение принято', 40, 5, 3) RETURNING VOTINGPROTOKOLRES_ID");
            // Code 113 is linked to the service type through the unit name and is expected as
            // OKEI=113 in importMunicipalServices.
            export.app.Scalar("INSERT INTO OKEI (OKEI_CODE, OKEI_NAME) VALUES ('113', 'Кубический метр') RETURNING OKEI_ID");
            long service = Convert.ToInt64(export.app.Scalar("INSERT INTO MKDSERVICESTYPE (MKDSERVICESTYPE_NAME, MKDSERVICESTYPE_ISACTUAL, MKDSERVICESTYPE_SERVICES, MKDSERVICESTYPE_OKEI, MKDSERVICESTYPE_ORDER) VALUES ('Холодная вода', 'Да', 'Холодное водоснабжение', 'Кубический метр', '1') RETURNING MKDSERVICESTYPE_ID"));
            export.app.Scalar("INSERT INTO MKDSERVICESRESOURCE (MKDSERVICESTYPE_ID, MKDSERVICESTYPE_RESOURCE) VALUES (" + service + ", 'Питьевая вода') RETURNING MKDSERVICESRESOURCE_ID");
            // The account is tied to the house by the FIAS id and, below, to premises 12 in
            // entrance 1.
            long account = Convert.ToInt64(export.app.Scalar("INSERT INTO ACCOUNTDATA (ACCOUNTDATA_NUMBER, ACCOUNTDATA_FIAS, ACCOUNTDATA_TOTALSQUARE) VALUES ('500001', '7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d', 48.2) RETURNING ACCOUNTDATA_ID"));
            // The account's payment document for May 2024 (housing upkeep), its payment and the payment's share of the service.
            long entrance = Convert.ToInt64(export.app.Scalar("INSERT INTO ENTRANCEMKD (MKD_ID, ENTRANCEMKD_NUM) VALUES (" + mkd + ", '1') RETURNING ENTRANCEMKD_ID"));
            long premises = Convert.ToInt64(export.app.Scalar("INSERT INTO PREMISES (MKD_ID, ENTRANCEMKD_ID, PREMISES_PREMISESNUM, PREMISES_TOTALAREA) VALUES (" + mkd + ", " + entrance + ", '12', 48.2) RETURNING PREMISES_ID"));
            export.app.Scalar("INSERT INTO ACCOUNTTOPREMISES (ACCOUNTDATA_ID, PREMISES_ID) VALUES (" + account + ", " + premises + ") RETURNING ACCOUNTTOPREMISES_ID");
            export.app.Scalar("INSERT INTO PAYMENTDOC (ACCOUNTDATA_NUMBER, PAYMENTDOC_NUMBER, PAYMENTDOC_MONTH, PAYMENTDOC_YEAR, PAYMENTDOC_STATE, PAYMENTRECEIVER_BIK, PAYMENTRECEIVER_ACCOUNT) VALUES ('500001', 'ПД-500001-05', 5, 2024, 'Выставлен', '044525225', '40702810900000000001') RETURNING PAYMENTDOC_ID");
            export.app.Scalar("INSERT INTO PAYMENTDOCSERVICES (PAYMENTDOC_NUMBER, PAYMENTDOC_TYPE, MKDSERVICESTYPE_NAME, PAYMENTDOC_RATE, PAYMENTDOC_TOTALPAY, PAYMENTDOC_ACCOUNTTOTAL) VALUES ('ПД-500001-05', 1, 'Содержание жилого помещения', '25', 1205, 1205) RETURNING PAYMENTDOCSERVICES_ID");
            long payment = Convert.ToInt64(export.app.Scalar("INSERT INTO PAYMENTNOTIFICATIONS (PAYMENTNOTIFICATION_DOCNUMBER, PAYMENTNOTIFICATION_DATE, PAYMENTNOTIFICATION_MONTH, PAYMENTNOTIFICATION_YEAR, PAYMENTNOTIFICATION_SUMM) VALUES ('ПД-500001-05', '2024-06-10', '5', 2024, 1205) RETURNING PAYMENTNOTIFICATION_ID"));
            // The acknowledgment's own sum is 12.05, while the expected importAcknowledgment line
            // ends with Amount=1205.00.
            export.app.Scalar("INSERT INTO ACKNOWLEDGMENT (PAYMENTNOTIFICATION_ID, ACKNOWLEDGMENT_SERVICENAME, ACKNOWLEDGMENT_SUMM) VALUES (" + payment + ", 'Содержание жилого помещения', 12.05) RETURNING ACKNOWLEDGMENT_ID");

            // The charter and the owners' protocol are read from the firm's folders of the house.
            var folders = new GisGkhFilePathHelperObsolete("5001000001");
            // The same file name goes into both folders, and the four PUT lines counted below are
            // all for this name.
            foreach (var folder in new[] { folders.GetMKDManageCharterPath("г. Город, ул. Новая, 5"), folders.GetMKDOwnersProtocolPath("г. Город, ул. Новая, 5") })
            {
                System.IO.Directory.CreateDirectory(folder);
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Устав.txt"), "Устав дома");
            }

            // Runs with the defaults from Export: charter created, house data exported and all six
            // data kinds on.
            var log = Export(GisApiImportTests.Ogrn);

            Assert.False(log.Contains("ОШИБКА"), log);
            var said = new List<string>();
            while (said.LastOrDefault()?.StartsWith("importMunicipalServices") != true) said.Add(GisApiImportTests.Said(server));
            // Placed with the charter, then uploaded again with the charter's services before the payment documents.
            Assert.Equal(4, said.Count(l => l.StartsWith("file PUT Устав.txt -> ")));
            Assert.Contains("importCharterData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d AttachmentCharter=1", said);
            Assert.Contains("importHouseUOData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d TotalSquare=3456.7 UsedYear=1990 FloorCount=12", said);
            Assert.Contains("importAccountData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d AccountNumber=500001", said);
            Assert.Contains("importMeteringDeviceData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d MeteringDeviceNumber=ПУ-5001 MeteringDeviceStamp=СХВ-15", said);
            Assert.Contains("importVotingProtocol FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d ProtocolNum=7 ProtocolDate=2022-03-15 Decisions=Выбор совета дома:40/5/3:M", said);
            Assert.Contains("importPaymentDocumentData FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d AccountNumber=500001 PaymentDocumentNumber=ПД-500001-05 Period=5.2024 Expose BankBIK=044525225 Charges=Содержание жилого помещения:1205", said);
            // The payment is sent for the document the service placed, and its share of the service acknowledged for the notification the service answered.
            var notification = said.Single(l => l.StartsWith("importSupplierNotificationsOfOrderExecution(async) "));
            Assert.EndsWith(" Amount=1205 OrderDate=2024-06-10 OrderPeriod=5.2024", notification);
            var acknowledgment = said.Single(l => l.StartsWith("importAcknowledgment "));
            // The second space-separated word of the notification line must appear in the
            // acknowledgment line, which ties the two calls together.
            Assert.Contains(notification.Split(' ')[1], acknowledgment);
            Assert.EndsWith(" Service=00000032-0000-0000-0000-000000000000 Amount=1205.00", acknowledgment);
            // Registry 51 given back by the service is written over the database's services.
            Assert.Equal("Холодное водоснабжение", export.app.Scalar("SELECT MKDSERVICESTYPE_SERVICES FROM MKDSERVICESTYPE WHERE MKDSERVICESTYPE_ID <> " + service + " AND MKDSERVICESTYPE_NAME = 'Холодная вода'"));
            // The last line read is the one that stopped the loop, so it is compared whole.
            Assert.Equal("importMunicipalServices MainMunicipalServiceName=Холодная вода MunicipalServiceRef=Холодное водоснабжение OKEI=113 MunicipalResourceRef=Питьевая вода", said.Last());

            // The setting, not the house, chooses contract or charter. As a management company's export: the house's contract
            // (placed, then approved) and its agreement on common property, which names the owners' protocol the service
            // now holds (the agreements go before the protocols in one run). The charter's run left the firm's row.
            export.app.Scalar("UPDATE OR INSERT INTO MKDMANAGEFIRM (MKD_ID, MKDMANAGEFIRM_MANAGEBASETYPEGIS, MKDMANAGEFIRM_NUMDOCGIS, MKDMANAGEFIRM_DATEZAKLDOCGIS, MKDMANAGEFIRM_DATEDOCGIS, MKDMANAGEFIRM_DATEENDDOC, MKDMANAGEFIRM_DATEMNGSTARTGIS, MKDMANAGEFIRM_DATEMANAGEEND, MKDMANAGEFIRM_METSTARTDAY, MKDMANAGEFIRM_METENDDAY, MKDMANAGEFIRM_PAYDOCDAY, MKDMANAGEFIRM_PAYDAY) VALUES (" + mkd + ", 'Решение собрания собственников', 'ДУ-5', '2022-04-01', '2022-05-01', '2027-04-30', '2022-05-01', '2027-04-30', '20', '25', '1', '10') MATCHING (MKD_ID) RETURNING MKDMANAGEFIRM_ID");
            // The registry 58 item's value is the same text as the contract's base above, which
            // the expected ContractBase shows.
            long nsi58 = Convert.ToInt64(export.app.Scalar("INSERT INTO NSI (NSI_REGISTRYNUMBER, NSI_NAME) VALUES ('58', 'Основание заключения договора') RETURNING NSI_ID"));
            export.app.Scalar("INSERT INTO NSIITEM (NSI_ID, NSIITEM_CODE, NSIITEM_GUID, NSIITEM_ISACTUAL, NSIITEM_VALUE) VALUES (" + nsi58 + ", '1', '003a0000-0000-0000-0000-000000000000', 1, 'Решение собрания собственников') RETURNING NSIITEM_ID");
            long agreement = Convert.ToInt64(export.app.Scalar("INSERT INTO MKDPUBPROPCONTRACT (MKD_ID, MKDPUBPROPCONTRACT_NUMBER, MKDPUBPROPCONTRACT_DATE, MKDPUBPROPCONTRACT_STARTDATE, MKDPUBPROPCONTRACT_ENDDATE, MKDPUBPROPCONTRACT_ACTIONTYPE) VALUES (" + mkd + ", 'ДОИ-1', '2022-06-01', '2022-07-01', '2023-06-30', 0) RETURNING MKDPUBPROPCONTRACT_ID"));
            // The protocol number 7 is the number of the voting protocol sent in the first run.
            export.app.Scalar("INSERT INTO MKDPUBPROPCONTRACTPROT (MKDPUBPROPCONTRACT_ID, MKDPUBPROPCONTRACTPROT_NUMBER) VALUES (" + agreement + ", '7') RETURNING MKDPUBPROPCONTRACTPROT_ID");
            foreach (var folder in new[] { folders.GetMKDManageDocPath("г. Город, ул. Новая, 5"), folders.GetPublicPropertyContractAttachments("г. Город, ул. Новая, 5", 0) })
            {
                System.IO.Directory.CreateDirectory(folder);
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Договор.txt"), "Договор");
            }
            // Second run on the same screen and database, with only the contract and the common
            // property agreement on and the registries left as they are.
            log = Export(GisApiImportTests.Ogrn, s =>
            {
                s.Charter = GisGkhExportSetting.CharterActionKind.None;
                s.Contract = GisGkhExportSetting.DUActionKind.Create;
                s.HouseData = GisGkhExportSetting.OGFActionKind.None;
                s.ExportLS = s.ExportPrUch = s.ExportProt = s.ExportKomUsl = s.ExportNach = s.ExportOpl = false;
                s.ExportPubRoomsDog = true;
                s.UpdateNSI = false;
            });

            Assert.False(log.Contains("ОШИБКА"), log);
            // said still holds the first run's lines, and clearing it leaves only the calls of
            // this run.
            said.Clear();
            while (said.LastOrDefault()?.StartsWith("importPublicPropertyContract") != true) said.Add(GisApiImportTests.Said(server));
            Assert.Contains("importContractData PlacingContract FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d DocNum=ДУ-5 ContractBase=Решение собрания собственников ContractAttachment=1 ProtocolMeetingOwners=1", said);
            Assert.Contains(said, l => l.StartsWith("importContractData ApprovalContract ContractVersionGUID="));
            Assert.Contains("exportStatusPublicPropertyContract FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d", said);
            // Any 36-character GUID is accepted for the protocol.
            Assert.Matches("^importPublicPropertyContract FIASHouseGuid=7a1c2d3e-4f50-4a6b-8c7d-9e0f1a2b3c4d ContractNumber=ДОИ-1 DateSignature=2022-06-01 RentersMeetingProtocolGUID=[0-9a-f-]{36} Contract=1$", said.Last());
        }

        [Fact]
        public void WorkingListOfContractManagedHouseReachesTheService()
        {
            // A house that the service has as managed by the organisation's management contract (the export places the house's
            // data first), its works for 2025, and the registries read: house state (24), time zone (32), the firm's works (59).
            const string fias = "3f2e1d0c-9b8a-4c7d-8e6f-5a4b3c2d1e0f", address = "г. Город, ул. Полевая, 3";
            long home = Convert.ToInt64(export.app.Scalar("INSERT INTO HOME (HOME_FIAS, HOME_ADDRESS) VALUES ('" + fias + "', '" + address + "') RETURNING HOME_ID"));
            long mkd = Convert.ToInt64(export.app.Scalar("INSERT INTO MKD (HOME_ID, MKD_YEARCOMMIS, MKD_SHOME, MKD_NUMFLOORMX, MKD_IMPORTTYPE) VALUES (" + home + ", 2001, 2500, 9, 1) RETURNING MKD_ID"));
            // Each entry is a registry number, a space and the item's value. Split takes the
            // number and Substring(3) skips two digits and the space, so "59 Уборка придомовой
            // территории" gives 59 and the work's name, and every number here must have two
            // digits.
            foreach (var item in new[] { "24 Исправный", "32 Москва", "59 Уборка придомовой территории" })
            {
                long nsi = Convert.ToInt64(export.app.Scalar("INSERT INTO NSI (NSI_REGISTRYNUMBER) VALUES ('" + item.Split(' ')[0] + "') RETURNING NSI_ID"));
                // Fresh GUIDs, since no expected line depends on the registry items' GUIDs.
                export.app.Scalar("INSERT INTO NSIITEM (NSI_ID, NSIITEM_CODE, NSIITEM_GUID, NSIITEM_VALUE, NSIITEM_ISACTUAL) VALUES (" + nsi + ", '1', '" + Guid.NewGuid() + "', '" + item.Substring(3) + "', 1) RETURNING NSIITEM_ID");
            }
            // The work spans months 1 to 12 of one year, which come back as MonthYearFrom and
            // MonthYearTo; 12000 comes back as TotalCost.
            export.app.Scalar("INSERT INTO MKDCOMPLETEWORK (MKD_ID, MKDCOMPLETEWORK_WORKNAME, MKDCOMPLETEWORK_FROM, MKDCOMPLETEWORK_TO, MKDCOMPLETEWORK_PLANWORKCOST) VALUES (" + mkd + ", 'Уборка придомовой территории', '2025-01-01', '2025-12-01', 12000) RETURNING MKDCOMPLETEWORK_ID");
            // The basis of the works is read from the house's folder.
            string folder = new GisGkhFilePathHelperObsolete("5001000001").GetMKDWorkingListBasePath(address);
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Основание.txt"), "Решение собрания о перечне работ");

            // Only the working list export is on; NSI update, charter, house data and the six data
            // kinds are off.
            var log = Export(GisApiImportTests.Ogrn, s =>
            {
                s.UpdateNSI = false;
                s.Charter = GisGkhExportSetting.CharterActionKind.None;
                s.HouseData = GisGkhExportSetting.OGFActionKind.None;
                s.ExportLS = s.ExportPrUch = s.ExportProt = s.ExportKomUsl = s.ExportNach = s.ExportOpl = false;
                s.ExportVRPlan = true;
            });

            Assert.False(log.Contains("ОШИБКА"), log);
            var said = new List<string>();
            while (said.LastOrDefault()?.StartsWith("importWorkingList") != true) said.Add(GisApiImportTests.Said(server));
            Assert.Contains(said, l => l.StartsWith("file PUT Основание.txt -> "));
            // ContractGUID is not in the database, so it comes from the server's data;
            // WorkListGUID is expected empty.
            Assert.Equal("importWorkingList FIASHouseGuid=" + fias + " ContractGUID=e5f6a7b8-0000-4000-8000-000000003001 MonthYearFrom=1.2025 MonthYearTo=12.2025 WorkListGUID= WorkListItem=1:Уборка придомовой территории:TotalCost=12000", said.Last());
        }

        [Fact]
        public void WorkingListCreatedOnFirstSyncGetsItsPlan()
        {
            // The house has no lists of works on the service yet: the list placed by the export gets its monthly plan in the same run.
            const string fias = "3f2e1d0c-9b8a-4c7d-8e6f-5a4b3c2d1e0f", address = "г. Город, ул. Полевая, 3";
            // Same house, registries, works and basis file as the previous test; only the call
            // awaited at the end differs.
            long home = Convert.ToInt64(export.app.Scalar("INSERT INTO HOME (HOME_FIAS, HOME_ADDRESS) VALUES ('" + fias + "', '" + address + "') RETURNING HOME_ID"));
            long mkd = Convert.ToInt64(export.app.Scalar("INSERT INTO MKD (HOME_ID, MKD_YEARCOMMIS, MKD_SHOME, MKD_NUMFLOORMX, MKD_IMPORTTYPE) VALUES (" + home + ", 2001, 2500, 9, 1) RETURNING MKD_ID"));
            foreach (var item in new[] { "24 Исправный", "32 Москва", "59 Уборка придомовой территории" })
            {
                long nsi = Convert.ToInt64(export.app.Scalar("INSERT INTO NSI (NSI_REGISTRYNUMBER) VALUES ('" + item.Split(' ')[0] + "') RETURNING NSI_ID"));
                export.app.Scalar("INSERT INTO NSIITEM (NSI_ID, NSIITEM_CODE, NSIITEM_GUID, NSIITEM_VALUE, NSIITEM_ISACTUAL) VALUES (" + nsi + ", '1', '" + Guid.NewGuid() + "', '" + item.Substring(3) + "', 1) RETURNING NSIITEM_ID");
            }
            export.app.Scalar("INSERT INTO MKDCOMPLETEWORK (MKD_ID, MKDCOMPLETEWORK_WORKNAME, MKDCOMPLETEWORK_FROM, MKDCOMPLETEWORK_TO, MKDCOMPLETEWORK_PLANWORKCOST) VALUES (" + mkd + ", 'Уборка придомовой территории', '2025-01-01', '2025-12-01', 12000) RETURNING MKDCOMPLETEWORK_ID");
            string folder = new GisGkhFilePathHelperObsolete("5001000001").GetMKDWorkingListBasePath(address);
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Основание.txt"), "Решение собрания о перечне работ");

            var log = Export(GisApiImportTests.Ogrn, s =>
            {
                s.UpdateNSI = false;
                s.Charter = GisGkhExportSetting.CharterActionKind.None;
                s.HouseData = GisGkhExportSetting.OGFActionKind.None;
                s.ExportLS = s.ExportPrUch = s.ExportProt = s.ExportKomUsl = s.ExportNach = s.ExportOpl = false;
                s.ExportVRPlan = true;
            });

            Assert.False(log.Contains("ОШИБКА"), log);
            var said = new List<string>();
            while (said.LastOrDefault()?.StartsWith("importWorkingPlan") != true) said.Add(GisApiImportTests.Said(server));
            // The plan's first item is expected for month 1 of the works' year; the list GUID is
            // whatever value the server logged.
            Assert.Matches("^importWorkingPlan WorkListGUID=[0-9a-f-]{36} Year=2025 WorkPlanItem=1\\.2025:", said.Last());
        }

        [Fact]
        public void UnknownOgrnIsReportedInLog()
        {
            // No house data is inserted. The OGRN is one the server's registry lacks, and the
            // message is looked for in the log that Export returns.
            var log = Export("1027700000005");

            Assert.Contains("Организация с ОГРН 1027700000005 не найдена в реестре", log);
        }

        public void Dispose()
        {
            // The server goes first; disposing the ExportTests instance then closes the form,
            // restores the working directory and removes the folder.
            server.Kill();
            server.Dispose();
            export.Dispose();
        }
    }
}
