/*
 * Exercises the GisGkhApi layer at four levels. Static GisGkhApiClient helpers pull typed results
 * and errors out of response objects built in memory. ServiceHelper's SOAP calls go to a local
 * HttpListener that answers one canned envelope and hands back the request text for inspection,
 * including an XML signature checked against a freshly generated certificate. The organisation's
 * registry exports and the municipal-service import run against a separate server process and a
 * database copy, both supplied by the GkhImport009 test helpers. NsiHelper lookups run against NSI
 * rows seeded into a fresh database.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using DBSetExtension;
using DBSetExtension.Provider;
using FenveVik.Export;
using FirebirdSql.Data.FirebirdClient;
using GisGkhApi;
using Xunit;
using HMS = GisGkhApi.HouseManagementService;

namespace Tests
{
    /// <summary>GisGkhApiClient's handling of service responses, without a server.</summary>
    public class GisGkhApiClientResponseTests
    {
        /// <summary>
        /// The house sits two levels down, as Item of the exportHouseResultType that is itself the
        /// response's Item, so GetItem has to look past the outer wrapper. No ErrorMessageType
        /// appears anywhere, so GetErrorMessage yields null.
        /// </summary>
        [Fact]
        public void GetItemFindsTheResultNestedUnderItem()
        {
            var house = new HMS.exportHouseResultTypeApartmentHouse();
            var response = new HMS.exportHouseResult { Item = new HMS.exportHouseResultType { Item = house } };

            Assert.Same(house, GisGkhApiClient.GetItem<HMS.exportHouseResultTypeApartmentHouse>(response));
            Assert.Null(GisGkhApiClient.GetErrorMessage(response));
        }

        /// <summary>
        /// GetItems collects from the Items array every element of the requested type, in order.
        /// When no element matches, it returns an empty array rather than null, since Assert.Empty
        /// would reject a null.
        /// </summary>
        [Fact]
        public void GetItemsReturnsEveryItemOfTheType()
        {
            var response = new HMS.exportAccountResult
            {
                Items = new object[] { new HMS.exportAccountResultType { AccountNumber = "1" }, new HMS.exportAccountResultType { AccountNumber = "2" } }
            };

            var accounts = GisGkhApiClient.GetItems<HMS.exportAccountResultType>(response);

            Assert.Equal(new[] { "1", "2" }, Array.ConvertAll(accounts, a => a.AccountNumber));
            Assert.Empty(GisGkhApiClient.GetItems<HMS.exportHouseResultType>(response));
        }

        /// <summary>
        /// The error object takes the place of the result in Item. ToString joins the code and the
        /// description as "code: description", and GetItem returns null because no result of the
        /// asked type is present.
        /// </summary>
        [Fact]
        public void GetErrorMessageReadsTheErrorOfTheResponse()
        {
            var response = new HMS.exportHouseResult { Item = new HMS.ErrorMessageType { ErrorCode = "SRV006000", Description = "Дом не найден" } };

            var error = GisGkhApiClient.GetErrorMessage(response);

            Assert.Equal("SRV006000", error.ErrorCode);
            Assert.Equal("SRV006000: Дом не найден", error.ToString());
            Assert.Null(GisGkhApiClient.GetItem<HMS.exportHouseResultType>(response));
        }

        /// <summary>
        /// INT002012 is the one code ThrowIfNonExportError lets pass; any other code raises a plain
        /// Exception whose message carries the description. ThrowErrorIfExists makes no such
        /// exception and throws even for INT002012.
        /// </summary>
        [Fact]
        public void ThrowIfNonExportErrorToleratesOnlyNothingToExport()
        {
            var nothing = new HMS.exportHouseResult { Item = new HMS.ErrorMessageType { ErrorCode = "INT002012", Description = "Нет объектов для экспорта" } };
            var failure = new HMS.exportHouseResult { Item = new HMS.ErrorMessageType { ErrorCode = "SRV006000", Description = "Дом не найден" } };

            GisGkhApiClient.ThrowIfNonExportError(nothing);
            Assert.Contains("Дом не найден", Assert.Throws<Exception>(() => GisGkhApiClient.ThrowIfNonExportError(failure)).Message);
            Assert.Contains("Нет объектов", Assert.Throws<Exception>(() => GisGkhApiClient.ThrowErrorIfExists(nothing)).Message);
        }

        /// <summary>
        /// ComputeGostHashHex reads the stream to its end and returns the digest as lowercase hex;
        /// here it is checked against a fixed digest of the three ASCII bytes.
        /// </summary>
        [Fact]
        public void AttachmentHashIsGostR341194()
        {
            using (var stream = new MemoryStream(Encoding.ASCII.GetBytes("abc")))
                Assert.Equal("b285056dbf18d7392d7677369524dd14747459ed8143997e163b2986f92fd42c", ServiceHelper.ComputeGostHashHex(stream));
        }
    }

    /// <summary>ServiceHelper's SOAP calls against a stand-in on 127.0.0.1 (appSettings GisGkhApiUrl).</summary>
    public class GisGkhApiServiceHelperTests
    {
        /// <summary>
        /// Canned reply with a ResultHeader and an exportHouseResult whose only content is an
        /// ErrorMessage. Its namespaces have to match those the generated proxy expects, or the
        /// body would not deserialize into the HMS types.
        /// </summary>
        private const string Response =
            "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header>" +
            "<ResultHeader xmlns=\"http://dom.gosuslugi.ru/schema/integration/base/\"><Date>2026-01-01T00:00:00</Date><MessageGUID>m</MessageGUID></ResultHeader></s:Header>" +
            "<s:Body><exportHouseResult xmlns=\"http://dom.gosuslugi.ru/schema/integration/house-management/\">" +
            "<ErrorMessage xmlns=\"http://dom.gosuslugi.ru/schema/integration/base/\"><ErrorCode>INT002012</ErrorCode><Description>Нет объектов</Description></ErrorMessage>" +
            "</exportHouseResult></s:Body></s:Envelope>";

        /// <summary>Runs exportHouseData against a one-request stand-in; returns the result and the request text.</summary>
        private static HMS.exportHouseResult ExportHouse(ServiceHelper service, out string request)
        {
            // A missing setting fails here with a clear message, instead of later as an invalid
            // listener prefix.
            var url = System.Configuration.ConfigurationManager.AppSettings["GisGkhApiUrl"];
            Assert.False(string.IsNullOrEmpty(url), "appSettings GisGkhApiUrl is not set");
            using (var listener = new HttpListener())
            {
                // HttpListener prefixes must end in '/'. TrimEnd stops a configured trailing slash
                // from doubling, and a request sent to any other path never reaches this listener.
                listener.Prefixes.Add(url.TrimEnd('/') + "/ext-bus-home-management-service/services/HomeManagement/");
                listener.Start();
                // The server task is started before the client call and serves exactly one
                // request, returning its body text; a second request would get no answer.
                var server = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    string text;
                    // The whole request body is read before replying, so the caller can inspect
                    // the full SOAP message.
                    using (var reader = new StreamReader(context.Request.InputStream)) text = reader.ReadToEnd();
                    var body = Encoding.UTF8.GetBytes(Response);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    // Closing the response ends the HTTP exchange, and only then does the
                    // synchronous client call below return.
                    context.Response.Close();
                    return text;
                });
                var result = service.exportHouseData("fias-guid");
                // Waits for the server task. GetResult rethrows any failure from it directly, not
                // wrapped in an AggregateException.
                request = server.GetAwaiter().GetResult();
                return result;
            }
        }

        /// <summary>
        /// With no signing certificate set, the request must still carry the FIAS guid in the body
        /// and SenderID as orgPPAGUID. It must also carry the element marked
        /// Id="signed-data-container". The INT002012 error from the canned reply is read back
        /// through GetErrorMessage.
        /// </summary>
        [Fact]
        public void ExportHouseDataSendsHeaderAndReadsTheError()
        {
            var service = new ServiceHelper(new GisGkhExportSetting { Timeout = TimeSpan.FromSeconds(20) }) { SenderID = "ppa-guid" };

            string request;
            var result = ExportHouse(service, out request);

            Assert.Equal("INT002012", GisGkhApiClient.GetErrorMessage(result).ErrorCode);
            Assert.Contains("<FIASHouseGuid>fias-guid</FIASHouseGuid>", request);
            Assert.Contains(">ppa-guid</orgPPAGUID>", request);
            Assert.Contains("Id=\"signed-data-container\"", request);
        }

        [Fact]
        public void RequestBodyIsSignedWithTheSigningCertificate()
        {
            // A unique temporary directory keeps key files from parallel or earlier runs apart,
            // and the finally block deletes it together with everything inside.
            var dir = Path.Combine(Path.GetTempPath(), "gis-sign-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // A self-signed RSA key and certificate are made with openssl and then packed into
                // a PFX protected by password "1". The constructor below opens it with that same
                // password.
                Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout {dir}/k.pem -out {dir}/c.pem -days 2 -subj /CN=gis-test");
                Run("openssl", $"pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -in {dir}/c.pem -inkey {dir}/k.pem -out {dir}/c.pfx -passout pass:1");
                var certificate = new X509Certificate2(Path.Combine(dir, "c.pfx"), "1", X509KeyStorageFlags.Exportable);
                var service = new ServiceHelper(new GisGkhExportSetting { Timeout = TimeSpan.FromSeconds(20) }) { SenderID = "ppa-guid", SigningCertificate = certificate };

                string request;
                ExportHouse(service, out request);

                // PreserveWhitespace keeps the text exactly as it was signed. Reformatting it
                // would change the digests and make CheckSignature fail.
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(request);
                // Takes the first Signature element in the XML-DSig namespace. It has to sit
                // inside exportHouseRequest, meaning the request element itself is what gets
                // signed.
                var signature = (XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
                Assert.Equal("exportHouseRequest", signature.ParentNode.LocalName);
                var signedXml = new SignedXml(doc);
                signedXml.LoadXml(signature);
                // The second argument true checks the signature only and skips certificate chain
                // validation, which a self-signed certificate would not pass.
                Assert.True(signedXml.CheckSignature(certificate, true));
            }
            finally { Directory.Delete(dir, true); }
        }

        /// <summary>
        /// Runs an external tool and fails the test on a non-zero exit code. Stderr is drained
        /// before WaitForExit so that a full pipe cannot keep the child from exiting.
        /// </summary>
        private static void Run(string file, string arguments)
        {
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }

    /// <summary>
    /// The organisation's own registries (1, 51, 59) as the import "АПИ ГИС ЖКХ" loads them, against the GIS API stand-in
    /// (its own process on GisGkhApiUrl) and a copy of the program's empty database.
    /// </summary>
    public class GisGkhApiClientCustomNsiTests
    {
        /// <summary>
        /// Each export asks the server process for one registry, and the process reports every call
        /// it gets; Said reads one such report per call. The exact sequence 1, 51, 59 shows the
        /// three methods run in that order, one request each. The finally block closes the database
        /// before the server and the app directory are released.
        /// </summary>
        [Fact]
        public void CustomNsiExportsReadEachOwnRegistryOnce()
        {
            var server = Tests.GkhImport009.GisApiImportTests.StartServer();
            var app = Tests.GkhImport009.ImportRun.NewApp();
            try
            {
                var client = new GisGkhApiClient(new GisGkhExportSetting { Timeout = TimeSpan.FromSeconds(20) });
                client.ExportAdditionalServices();
                client.ExportMunicipalServices();
                client.ExportOrganizationWorks();

                // Each registry is read once, and nothing is sent to the service.
                var said = Enumerable.Range(0, 3).Select(i => Tests.GkhImport009.GisApiImportTests.Said(server)).ToArray();
                Assert.Equal(new[] { "1", "51", "59" }.Select(n => "exportDataProviderNsiItem RegistryNumber=" + n), said);
            }
            finally { Tests.GkhImport009.ImportRun.CloseDatabase(); server.Kill(); server.Dispose(); app.Dispose(); }
        }

        /// <summary>
        /// Three local services of one kind are uploaded and the server's answer is saved back. The
        /// seed rows make the lookups by name succeed: the OKEI unit name and the NSI 3 item value
        /// both match the text stored in MKDSERVICESTYPE.
        /// </summary>
        [Fact]
        public void RegistryOfSeveralPagesIsSavedWhole()
        {
            var server = Tests.GkhImport009.GisApiImportTests.StartServer();
            var app = Tests.GkhImport009.ImportRun.NewApp();
            try
            {
                app.Scalar("INSERT INTO OKEI (OKEI_CODE, OKEI_NAME) VALUES ('113', 'Кубический метр') RETURNING OKEI_ID");
                long nsi3 = Convert.ToInt64(app.Scalar("INSERT INTO NSI (NSI_REGISTRYNUMBER, NSI_NAME) VALUES ('3', 'Вид коммунальной услуги') RETURNING NSI_ID"));
                // The item is inserted as actual, so the lookup of its value by name can find it.
                app.Scalar("INSERT INTO NSIITEM (NSI_ID, NSIITEM_CODE, NSIITEM_GUID, NSIITEM_ISACTUAL, NSIITEM_VALUE) VALUES (" + nsi3 + ", '1', '00030000-0000-0000-0000-000000000000', 1, 'Холодное водоснабжение') RETURNING NSIITEM_ID");
                foreach (var name in new[] { "Холодная вода", "Полив", "Вода для бани" })
                    app.Scalar("INSERT INTO MKDSERVICESTYPE (MKDSERVICESTYPE_NAME, MKDSERVICESTYPE_ISACTUAL, MKDSERVICESTYPE_SERVICES, MKDSERVICESTYPE_OKEI, MKDSERVICESTYPE_ORDER) VALUES ('" + name + "', 'Да', 'Холодное водоснабжение', 'Кубический метр', '1') RETURNING MKDSERVICESTYPE_ID");

                new GisGkhApiClient(new GisGkhExportSetting { Timeout = TimeSpan.FromSeconds(20) }).ImportMunicipalServices();

                // The three services sent are given back on two pages (the stand-in's page holds two), and all three
                // are written over the database's.
                Assert.Equal(3, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM MKDSERVICESTYPE")));
                // The third service is the one that arrives on the second page. Exactly one row
                // with its name shows that page was read and written once, neither lost nor
                // duplicated.
                Assert.Equal(1, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM MKDSERVICESTYPE WHERE MKDSERVICESTYPE_NAME = 'Вода для бани'")));
            }
            finally { Tests.GkhImport009.ImportRun.CloseDatabase(); server.Kill(); server.Dispose(); app.Dispose(); }
        }
    }

    /// <summary>NsiHelper lookups on a copy of the program's empty database (its NSI tables).</summary>
    public class GisGkhApiNsiHelperTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own database copy and
        /// connection, and Dispose releases them.
        /// </summary>
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly FbConnection connection;
        private DBSet set;

        public GisGkhApiNsiHelperTests()
        {
            // Seeds registry 30 with an actual item (code 1) and a non-actual one (code 2). Both
            // INSERT ... SELECT statements add one row per NSI row, which relies on NSI holding
            // only the row just inserted.
            connection = new FbConnection(app.ConnectionString);
            connection.Open();
            foreach (var sql in new[]
            {
                "INSERT INTO NSI (NSI_NAME, NSI_REGISTRYNUMBER, NSI_MODIFIEDTIME) VALUES ('Характеристика помещения', '30', CURRENT_TIMESTAMP)",
                "INSERT INTO NSIITEM (NSI_ID, NSIITEM_ISACTUAL, NSIITEM_CODE, NSIITEM_GUID, NSIITEM_VALUE) SELECT NSI_ID, 1, '1', 'guid-1', 'Отдельная квартира' FROM NSI",
                "INSERT INTO NSIITEM (NSI_ID, NSIITEM_ISACTUAL, NSIITEM_CODE, NSIITEM_GUID, NSIITEM_VALUE) SELECT NSI_ID, 0, '2', 'guid-2', 'Комната в коммунальной квартире' FROM NSI",
            })
                using (var command = new FbCommand(sql, connection)) command.ExecuteNonQuery();
            // The DBSet wraps the already open connection and is handed to NsiHelper by reference
            // in each test.
            set = new DBSet(new FireBirdProvider(connection), new DBSetDataHandler());
        }

        /// <summary>
        /// Values can be looked up by registry and code, by GUID, or by an nsiRef. The non-actual
        /// item is still found by its GUID, and an unknown code gives an empty string, not null.
        /// </summary>
        [Fact]
        public void LooksUpValuesByCodeAndGuid()
        {
            var nsi = new NsiHelper(ref set);

            Assert.Equal("Отдельная квартира", nsi.GetNsiValue(30, "1"));
            Assert.Equal("Комната в коммунальной квартире", nsi.GetNsiValueByGuid("guid-2"));
            Assert.Equal("Отдельная квартира", nsi.GetNsiValue(new HMS.nsiRef { Code = "1", GUID = "guid-1" }));
            Assert.Equal(string.Empty, nsi.GetNsiValueByCode("99"));
        }

        /// <summary>
        /// GetNsi fills Code, GUID and Name only from an actual item. For a non-actual one it
        /// returns null unless the third argument is true. A registry absent from the database (58)
        /// throws, with a message asking for the reference books to be updated.
        /// </summary>
        [Fact]
        public void GetNsiBuildsTheReferenceOfAnActualValueOnly()
        {
            var nsi = new NsiHelper(ref set);

            var reference = nsi.GetNsi<HMS.nsiRef>(30, "Отдельная квартира");
            Assert.Equal(new[] { "1", "guid-1", "Отдельная квартира" }, new[] { reference.Code, reference.GUID, reference.Name });
            Assert.Null(nsi.GetNsi<HMS.nsiRef>(30, "Комната в коммунальной квартире"));
            Assert.Equal("guid-2", nsi.GetNsi<HMS.nsiRef>(30, "Комната в коммунальной квартире", true).GUID);
            Assert.Contains("Обновите справочники", Assert.Throws<Exception>(() => nsi.GetNsi<HMS.nsiRef>(58, "Открытый конкурс")).Message);
        }

        /// <summary>
        /// The connection is closed before the app directory is disposed, so the database file is
        /// no longer in use when it is removed.
        /// </summary>
        public void Dispose()
        {
            connection.Dispose();
            app.Dispose();
        }
    }
}
