/*
 * Runs the import screen's FENVATIA DataPool source against an in-process XML-RPC server that
 * serves the data folder beside the test binaries, where the key files named in the settings also
 * live. RunImport chooses the source, fills the setting object shown in the property grid and runs
 * the import to its end. The tests then read the import log and query the database. Each test
 * instance starts its own server on a free local port, and Dispose stops it and restores the
 * working directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FenvatiaXmlRpc;
using GkhImport;
using GkhImport.FormSetting;
using ObmeVio.Controls.Importer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The import screen's "FENVATIA DataPool" source against the stand-in server of stubs/FenvatiaXmlRpc: the
    /// cursors land in the EXPORTRCODP* tables, then ExportGIS rebuilds the program's tables from them.
    /// </summary>
    public class FenvatiaImportTests : IDisposable
    {
        /// <summary>
        /// Folder beside the test binaries holding the server's data and the key files.
        /// </summary>
        private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly FenvatiaServer server = new FenvatiaServer(Data);
        private readonly string url;
        private readonly Form form = new Form();
        private readonly ImporterControl screen = new ImporterControl();

        public FenvatiaImportTests()
        {
            // Each instance takes a free port of its own, so every test starts a server of its
            // own.
            var port = AppDir.FreePort();
            server.Start("http://127.0.0.1:" + port + "/");
            // The client URL puts the /fenvatia/ path under the prefix the listener was started
            // with.
            url = "http://127.0.0.1:" + port + "/fenvatia/";
            Environment.CurrentDirectory = app.Path;
            form.Controls.Add(screen);
            form.Show();
        }

        /// <summary>Picks the source and fills its settings in the property grid as a user does, then starts.</summary>
        private Setting_FENVATIADataPool RunImport(int? agentNumber)
        {
            screen.cbSource.SelectedValue = ImportType.FENVATIADataPool;
            // Read only after the source is chosen; the cast expects the grid to hold the FENVATIA
            // setting type.
            var setting = (Setting_FENVATIADataPool)screen.propertyGrid.SelectedObject;
            // null leaves the required agent number empty, which the refusal test relies on.
            setting.AgentNumber = agentNumber;
            setting.Month = 1;
            setting.Year = 2015;
            setting.RecordLimit = 100;
            setting.CursorStatusSleep = 1;
            setting.PublicKeyPath = Path.Combine(Data, "server_public.asc");
            setting.PrivateKeyPath = Path.Combine(Data, "client_secret.asc");
            setting.PrivetKeyPassPhrase = "client-pass";
            setting.ClientPublicKeyPath = Path.Combine(Data, "client_public.asc");
            setting.Url = url;
            // Meters (fifteen more cursors) stay off to keep the run short.
            setting.ExportCalculations = setting.ExportPayments = true;
            // Runs the import to its end, so the log and the tables can be checked as soon as it
            // returns.
            screen.RunToEnd();
            return setting;
        }

        [Fact]
        public void CursorsLandInExportTablesAndTheProgramTables()
        {
            RunImport(1);

            Assert.Contains("Загрузка в модели ГИСа...", screen.tbLog.Text);
            Assert.Contains("Загрузка завершена.", screen.tbLog.Text);
            // The cursors in the export tables.
            Assert.Equal(2L, app.Scalar("SELECT COUNT(*) FROM EXPORTRCODPACCOUNT"));
            Assert.Equal("Иванов", app.Scalar("SELECT PERSON_LNAME FROM EXPORTRCODPACCOUNT WHERE ACCOUNT_NO = 1001"));
            Assert.Equal(4L, app.Scalar("SELECT COUNT(*) FROM EXPORTRCODPCALCULATION"));
            // ReworkModels: house, premises, accounts with payers, payment documents, payments.
            Assert.Equal("01701000", app.Scalar("SELECT HOME_OKTMO FROM HOME WHERE HOME_ADDRESS = 'г.Пример ул.Ленина д.5'"));
            Assert.Equal(54.3, app.Scalar("SELECT PREMISES_TOTALAREA FROM PREMISES WHERE PREMISES_PREMISESNUM = '1' AND PREMISESTYPE_ID = 1"));
            Assert.Equal("Иванов", app.Scalar("SELECT P.PAYER_LASTNAME FROM PAYER P JOIN ACCOUNTTOPAYER A ON A.PAYER_ID = P.PAYER_ID JOIN ACCOUNTDATA D ON D.ACCOUNTDATA_ID = A.ACCOUNTDATA_ID WHERE D.ACCOUNTDATA_NUMBER = '1001'"));
            Assert.Equal(350.2, app.Scalar("SELECT PAYMENTDOC_TOTALPAY FROM PAYMENTDOCSERVICES WHERE PAYMENTDOC_NUMBER = '1001012015' AND PAYMENTDOC_SERVICENAME = 'Холодное водоснабжение'"));
            Assert.Equal(1250.5, app.Scalar("SELECT A.ACKNOWLEDGMENT_SUMM FROM ACKNOWLEDGMENT A JOIN PAYMENTNOTIFICATIONS N ON N.PAYMENTNOTIFICATION_ID = A.PAYMENTNOTIFICATION_ID WHERE N.PAYMENTDOC_NUMBER = '1001012015'"));
        }

        [Fact]
        public void EmptyAgentNumberIsRefused()
        {
            // With no agent number, the expected log line is the missing required field message.
            RunImport(null);

            Assert.Contains("Не заполнено обязательное поле \"Номер агента\"", screen.tbLog.Text);
            // The refusal comes before any cursor lands, so the account export table stays empty.
            Assert.Equal(0L, app.Scalar("SELECT COUNT(*) FROM EXPORTRCODPACCOUNT"));
        }

        public void Dispose()
        {
            form.Dispose();
            server.Stop();
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
