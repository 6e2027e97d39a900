/*
 * Exercises the portal HTTP client against an in-process HttpListener on a free local port,
 * reachable both as localhost and as 127.0.0.1. A background loop records every incoming request
 * (method, path, body and selected headers) into a concurrent queue. It answers with whatever the
 * swappable answer delegate returns. Each test sets answer first, then drives HttpGisHelper,
 * GisService or ProfileDataHelper, and finally asserts on the recorded requests in arrival order.
 * One test also creates a throwaway Firebird cache database, which Dispose drops after stopping
 * the listener.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DBSetExtension.Provider;
using FenveVik;
using FirebirdSql.Data.FirebirdClient;
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Resource.ServiceResources;
using Xunit;

namespace Tests.GisGkhHttp008
{
    /// <summary>HttpGisHelper talking to a local HttpListener that stands in for the portal.</summary>
    public class HttpGisHelperTests : IDisposable
    {
        private readonly int port;
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// The Serve thread enqueues and the test thread takes snapshots, hence the concurrent
        /// queue; indexes such as Requests[1] hold because the single loop serves requests one at a
        /// time in arrival order.
        /// </summary>
        private readonly ConcurrentQueue<Seen> seen = new ConcurrentQueue<Seen>();
        /// <summary>
        /// Read on the listener thread for each request; the default "{}" goes out with status 200
        /// unless a test's delegate sets StatusCode, so tests must assign it before making any
        /// call.
        /// </summary>
        private Func<HttpListenerRequest, HttpListenerResponse, string> answer = (q, r) => "{}";
        /// <summary>
        /// A fresh GUID per test instance keeps cache files apart; the file only exists once
        /// OpenCache runs.
        /// </summary>
        private readonly string cachePath = Path.Combine(Path.GetTempPath(), "gis-http-cache-" + Guid.NewGuid().ToString("N") + ".fdb");
        /// <summary>
        /// Stays null unless OpenCache ran, and Dispose uses that to decide whether there is a
        /// database to drop.
        /// </summary>
        private FbConnection cacheConnection;

        /// <summary>
        /// Header fields are null when the request did not carry that header, which is what the
        /// Assert.Null checks on StateGuid and Authorization rely on.
        /// </summary>
        private class Seen
        {
            public string Method, Path, Body, ContentType, Cookie, StateGuid, SessionGuid, Referer, Authorization;
        }

        public HttpGisHelperTests()
        {
            port = AppDir.FreePort();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // Fire-and-forget loop; it ends when Dispose stops the listener, because GetContext
            // then throws and the catch returns.
            Task.Run(() => Serve());
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                var request = context.Request;
                string body;
                // The body is read fully before recording, so Body holds the exact posted text for
                // comparison.
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                seen.Enqueue(new Seen
                {
                    Method = request.HttpMethod,
                    Path = request.Url.PathAndQuery,
                    Body = body,
                    ContentType = request.ContentType,
                    Cookie = request.Headers["Cookie"],
                    StateGuid = request.Headers["State-GUID"],
                    SessionGuid = request.Headers["Session-GUID"],
                    Referer = request.Headers["Referer"],
                    Authorization = request.Headers["Authorization"]
                });
                // The request is recorded before answering, so calls that end in an error status
                // still count in Requests; the delegate may set status or headers before the body
                // is written.
                string text = answer(request, context.Response);
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                context.Response.ContentType = "application/json; charset=utf-8";
                // The length is the UTF-8 byte count, not the character count, which differ for
                // non-ASCII replies.
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// No trailing slash here; ResourcePlaceholdersAreFilledInTheirOrder passes Host + "/" and
        /// still expects a single slash before the path.
        /// </summary>
        private string Host => $"http://localhost:{port}";

        /// <summary>
        /// Each access takes a fresh copy of the queue, so read it after the calls under test have
        /// returned.
        /// </summary>
        private Seen[] Requests => seen.ToArray();

        [Fact]
        public void RequestsCarryTheStatePageSessionAndTheCookiesTheServerSet()
        {
            // Only the /login GET sets JSESSIONID, so the cookie found on the later POST must have
            // been kept by the helper from that earlier reply.
            answer = (q, r) =>
            {
                if (q.Url.AbsolutePath == "/login") r.AppendHeader("Set-Cookie", "JSESSIONID=abc123; Path=/");
                return "{\"ok\":true}";
            };
            var http = new HttpGisHelper(null, false, false) { Host = Host };
            http.SetSessionGuidCookie(null);

            http.DoGet("/login");
            string reply = http.DoPost("/ppa/api/rest/services/ppa/search", "/agreements/list", new JsonData("{\"page\":1}"));

            Assert.Equal("{\"ok\":true}", reply);
            // Index 1 is the POST because the /login GET was served first. Its State-GUID equals
            // the page argument, its Referer is Host plus that page, and its cookie carries both
            // the server cookie and sessionGUID matching the Session-GUID header. The GET made
            // without a page has no State-GUID.
            var post = Requests[1];
            Assert.Equal("POST", post.Method);
            Assert.Equal("{\"page\":1}", post.Body);
            Assert.StartsWith("application/json", post.ContentType);
            Assert.Equal("/agreements/list", post.StateGuid);
            Assert.Equal(Host + "/agreements/list", post.Referer);
            Assert.Contains("JSESSIONID=abc123", post.Cookie);
            Assert.Contains("sessionGUID=" + post.SessionGuid, post.Cookie);
            Assert.Null(Requests[0].StateGuid);
        }

        [Fact]
        public void BasicHeaderGoesOnlyToTheStandHost()
        {
            var http = new HttpGisHelper(null, false, false) { Host = Host };
            // The expected value is "Basic " plus the Base64 of the UTF-8 bytes of
            // "user:password", with a non-ASCII password.
            http.BasicAuthHeader = http.GetBasicAuthorizationHeader("sit", "пароль");

            http.DoGet("/nsi");
            http.DoGet($"http://127.0.0.1:{port}/elsewhere");

            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("sit:пароль")), Requests[0].Authorization);
            Assert.Null(Requests[1].Authorization);
        }

        [Fact]
        public void ResourcePlaceholdersAreFilledInTheirOrder()
        {
            var http = new HttpGisHelper(null, false, false) { Host = Host + "/" };

            // Placeholders are filled positionally: 2 becomes page=2 and 50 becomes
            // itemsPerPage=50. In the next case "a b" is escaped to a%20b, and a URI that is
            // already absolute comes back unchanged.
            Assert.Equal(Host + "/hoamembers/api/rest/services/search/list;page=2;itemsPerPage=50",
                http.GetFullUri(HoaMembersService.SearchResource, 2, 50));
            Assert.Equal(Host + "/hoamembers/api/rest/services/member?guid=a%20b&actualize=false&agreementGuid=",
                http.GetFullUri(HoaMembersService.MemberResource, "a b"));
            Assert.Equal("https://other.host/x", http.GetFullUri("https://other.host/x"));
        }

        [Fact]
        public void ScoresFormGivesEachDisciplineItsOwnScore()
        {
            const string row = "<tr><td>{0}</td><td><input type='hidden' name='id{1}' value='{1}'/><input type='text' name='score{1}'/></td></tr>";
            string html = "<table class='form-r'><tr><td>Дисциплина</td><td>Оценка</td></tr>" + string.Format(row, "Физика", 1) + string.Format(row, "Химия", 2) + "</table>";

            // Rows after the header each hold a hidden id input and a text score input; scores are
            // given in row order, so the result pairs id1=1, score1=5, then id2=2, score2=4.
            var values = HtmlHelper.GetByScoresInputValues(html, new List<object> { "5", "4" });

            Assert.Equal(new[] { new KeyValuePair<string, string>("id1", "1"), new KeyValuePair<string, string>("score1", "5"),
                new KeyValuePair<string, string>("id2", "2"), new KeyValuePair<string, string>("score2", "4") }, values);
        }

        [Fact]
        public void ServerErrorKeepsStatusAndBody()
        {
            answer = (q, r) => { r.StatusCode = 500; return "{\"error\":\"SRV001\"}"; };
            var http = new HttpGisHelper(null, false, false) { Host = Host };

            // A 500 reply surfaces as a WebException with ProtocolError status whose message
            // carries both the status code and the response body.
            var error = Assert.Throws<WebException>(() => http.DoGet("/house/card", "/house"));

            Assert.Contains("500", error.Message);
            Assert.Contains("SRV001", error.Message);
            Assert.Equal(WebExceptionStatus.ProtocolError, error.Status);
        }

        [Fact]
        public void CachedAnswersAreReusedButErrorsAreAskedAgain()
        {
            var cache = new TestCacheDb(OpenCache());
            int calls = 0;
            answer = (q, r) =>
            {
                calls++;
                if (q.Url.AbsolutePath == "/fail") r.StatusCode = 503;
                return "{\"n\":" + calls + "}";
            };
            // Cache enabled: a repeated identical POST is served from CACHE (n stays 1), while a
            // different body or a different page reaches the server (n 2 and 3). Both 503 GETs
            // reach the server because the failed answer is not reused, giving 5 calls in total.
            var http = new HttpGisHelper(cache, true, true) { Host = Host };

            Assert.Equal("{\"n\":1}", http.DoPost("/search", "/page", new JsonData("{\"q\":1}")));
            Assert.Equal("{\"n\":1}", http.DoPost("/search", "/page", new JsonData("{\"q\":1}")));
            Assert.Equal("{\"n\":2}", http.DoPost("/search", "/page", new JsonData("{\"q\":2}")));
            Assert.Equal("{\"n\":3}", http.DoPost("/search", "/other", new JsonData("{\"q\":1}")));
            Assert.Throws<WebException>(() => http.DoGet("/fail"));
            Assert.Throws<WebException>(() => http.DoGet("/fail"));

            Assert.Equal(5, calls);
        }

        [Fact]
        public void TariffSearchReadsEveryFullPageUntilAShortOne()
        {
            answer = (q, r) =>
            {
                // Pages arrive as a ";page=N" matrix parameter in the path; pages 1 to 3 are full
                // (GET_LIMIT items) and page 4 holds 5, so the reader must stop after the short
                // page: 3 × GET_LIMIT + 5 items from 4 requests.
                int page = int.Parse(System.Text.RegularExpressions.Regex.Match(q.Url.AbsolutePath, ";page=(\\d+)").Groups[1].Value);
                int count = page <= 3 ? global::GisGkhHttp.Resource.GisResourceDefines.GET_LIMIT : 5;
                return "{\"elementList\":[" + string.Join(",", System.Linq.Enumerable.Repeat("{}", count)) + "],\"total\":0}";
            };
            var service = new global::GisGkhHttp.GisService(null, false, false) { Host = Host };

            var result = service.GetAgreementTariffList("a", "77");

            Assert.Equal(3 * global::GisGkhHttp.Resource.GisResourceDefines.GET_LIMIT + 5, result.ElementList.Length);
            Assert.Equal(4, Requests.Length);
        }

        [Fact]
        public void AgreementRentPagingStopsAtAFailingPageWithItsError()
        {
            answer = (q, r) =>
            {
                int page = int.Parse(System.Text.RegularExpressions.Regex.Match(q.Url.AbsolutePath, ";page=(\\d+)").Groups[1].Value);
                if (page == 2 || page == 3) r.StatusCode = 403;
                return page == 1 ? "{\"elementList\":[{},{}]}" : "{\"elementList\":[]}";
            };
            // With two items per page, page 1 is full and so forces a request for page 2, which
            // answers 403. The eager call reports this as a plain Exception with the expected
            // text, the lazy one as a WebException once ToList enumerates it, and together they
            // make four requests.
            var service = new global::GisGkhHttp.GisService(null, false, false) { Host = Host, AgreementItemPerPage = 2 };

            var error = Assert.Throws<Exception>(() => service.GetAgreementRentList("o-1", "ORGANIZATION", new System.Collections.Generic.List<string> { "f-1" }));
            Assert.Contains("Нет прав доступа", error.Message);
            Assert.Throws<WebException>(() => System.Linq.Enumerable.ToList(service.GetAgreementRentListLazy(null, null, "o-1", "ORGANIZATION")));
            Assert.Equal(4, Requests.Length);
        }

        [Fact]
        public void AreasAnnulAndDeviceImportAskTheirOwnAddressAndOperation()
        {
            // Replies are routed by path: FIAS lookups get an empty array, uploads get content
            // GUID c-1, and everything else gets guid g-1.
            answer = (q, r) => q.Url.AbsolutePath.Contains("/fias/") ? "[]"
                : q.Url.AbsolutePath.Contains("uploadServlet") ? "{\"fileInfo\":{\"contentGuid\":\"c-1\"}}" : "{\"guid\":\"g-1\"}";
            var service = new global::GisGkhHttp.GisService(null, false, false) { Host = Host };
            string file = Path.GetTempFileName();
            try
            {
                service.GetFiasAreas("r-1");
                service.InspectionsAnnul(new global::GisGkhHttp.Model.Houses.TechState.InspectionDto { Guid = "i-1", Code = global::GisGkhHttp.Model.Houses.Enums.TypicalView.ONE }, "ошибка");
                service.StartImportDeviceDataTemlate(file, global::GisGkhHttp.Model.MeteringDevices.DeviceImportOperationType.UpdatingDeviceReadings);
                service.StartImportDeviceDataTemlate(file, global::GisGkhHttp.Model.MeteringDevices.DeviceImportOperationType.CreatingODPUReadings);
            }
            finally { File.Delete(file); }

            // Each device import makes two requests, an upload then the start call, so Requests[3]
            // and [5] are the two start bodies; each carries c-1 from the upload and the operation
            // type mapped from the enum value passed.
            Assert.Contains("/fias/areas?", Requests[0].Path);
            Assert.EndsWith("regionCode=r-1&searchString=", Requests[0].Path);
            Assert.EndsWith("/inspections/annul", Requests[1].Path);
            Assert.Equal("{\"fileGuid\":\"c-1\",\"operationType\":\"IMPORT_PRIVATE_DEVICE_METERINGS\"}", Requests[3].Body);
            Assert.Equal("{\"fileGuid\":\"c-1\",\"operationType\":\"IMPORT_COMMON_DEVICE_METERINGS\"}", Requests[5].Body);
        }

        [Fact]
        public void RsoOwnerPersonMissingFromTheRegistryStopsTheContractWithAMessage()
        {
            // Every /search reply has an empty item list, so the owner looked up by SNILS is not
            // found and GetCreateData throws with the expected message; the ProfileDataHelper here
            // has no DBSet.
            answer = (q, r) => q.Url.AbsolutePath.Contains("/search") ? "{\"items\":[]}" : "{}";
            var helper = new global::GisGkhHttp.ProfileDataHelper(new FenveVik.Export.GisGkhFilePathHelper("7700000000"), null)
            {
                Service = new global::GisGkhHttp.GisService(null, false, false) { Host = Host }
            };
            var rso = new global::GisGkhHttp.Data.Rso.DataRso(helper, new global::GisGkhHttp.Model.Rso.RsoData())
            {
                RsoAgreementType = global::GisGkhHttp.Model.Rso.Enums.RsoAgreementType.DIRECT,
                SpecifyOwner = true,
                OwnerType = global::GisGkhHttp.Model.Rso.Enums.OwnerType.PERSON,
                PersonSnils = "112-233-445 95"
            };

            var error = Assert.Throws<Exception>(() => rso.GetCreateData());

            Assert.Contains("не найдено физическое лицо", error.Message);
        }

        [Fact]
        public void ReportPeriodHeldTwiceOnThePortalIsMatchedWithItsLiveReport()
        {
            // The portal holds a cancelled report and the newer one that replaced it for the stored period.
            const string period = "\"period\":{\"from\":\"01.01.2023\",\"to\":\"31.12.2023\"}";
            answer = (q, r) => q.Url.AbsolutePath.EndsWith("/report/search")
                ? "{\"items\":[{\"guid\":\"r-old\",\"status\":\"TERMINATED\"," + period + "},{\"guid\":\"r-new\",\"status\":\"APPROVED\"," + period + "}]}"
                : q.Url.AbsolutePath.Contains("/report/") ? "{\"guid\":\"r-new\",\"status\":\"APPROVED\",\"income\":10,\"expense\":5," + period + "}"
                : q.Url.AbsolutePath.Contains("uploadServlet") ? "{\"fileInfo\":{\"contentGuid\":\"c-1\"}}" : "{}";
            // The local database holds one management agreement 'a-1' with one stored report for
            // the same 2023 period the portal returns twice.
            using (var app = new AppDir().WithDatabase())
            using (var connection = new FbConnection(app.ConnectionString))
            {
                app.Scalar("INSERT INTO MKDMANAGEFIRM (MKDMANAGEFIRM_ID, MKDMANAGEFIRM_GUID) VALUES (1, 'a-1') RETURNING MKDMANAGEFIRM_ID");
                app.Scalar("INSERT INTO AGREEMENTREPORT (AGREEMENTREPORT_ID, MKDMANAGEFIRM_ID, AGREEMENTREPORT_INCOME, AGREEMENTREPORT_EXPENSE, AGREEMENTREPORT_PERIODFROM, " +
                    "AGREEMENTREPORT_PERIODTO, AGREEMENTREPORT_STATUS) VALUES (1, 1, 10, 5, '2023-01-01', '2023-12-31', 'Информация размещена') RETURNING AGREEMENTREPORT_ID");
                connection.Open();
                var set = new DBSetExtension.DBSet(new FireBirdProvider(connection), new DBSetExtension.DBSetDataHandler());
                var helper = new global::GisGkhHttp.ProfileDataHelper(new FenveVik.Export.GisGkhFilePathHelper("7700000000", app.Path), set)
                {
                    Service = new global::GisGkhHttp.GisService(null, false, false) { Host = Host },
                    Client = (global::GisGkhHttp.GisGkhHttpClient)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(global::GisGkhHttp.GisGkhHttpClient))
                };
                var reportPeriod = new global::GisGkhHttp.Model.Managment.Agreement.Period { From = new DateTime(2023, 1, 1), To = new DateTime(2023, 12, 31) }.GetPeriod();
                // A PDF placed in the folder for this agreement and period gives the import a file
                // to upload through the upload servlet reply.
                File.WriteAllText(Path.Combine(helper.FileHelper.GetAgreementReport("a-1", reportPeriod), "отчёт.pdf"), "%PDF");
                var row = set.GetRow("MKDMANAGEFIRM", "MKDMANAGEFIRM_ID", 1);
                var agreement = new global::GisGkhHttp.Model.Managment.Agreement.AgreementData.AgreementData { Guid = "a-1" };

                helper.ImportAgreementReports(row, new global::GisGkhHttp.Data.DataAgreement(helper, row), ref agreement);
            }

            // Only the APPROVED report r-new may be fetched; any request naming the TERMINATED
            // r-old fails the check.
            Assert.Contains(Requests, x => x.Path.EndsWith("/report/r-new"));
            Assert.DoesNotContain(Requests, x => x.Path.Contains("r-old"));
        }

        /// <summary>
        /// Creates the database with page size 8192, opens it and adds the CACHE table (hash
        /// primary key, request and response blobs, timestamp, error flag). The connection is kept
        /// in cacheConnection so Dispose can drop the file.
        /// </summary>
        private FbConnection OpenCache()
        {
            var csb = new FbConnectionStringBuilder { DataSource = "localhost", Database = cachePath, UserID = "SYSDBA", Password = "masterkey", Charset = "WIN1251", Dialect = 3 };
            FbConnection.CreateDatabase(csb.ToString(), 8192, false, true);
            cacheConnection = new FbConnection(csb.ToString());
            cacheConnection.Open();
            using (var command = new FbCommand("CREATE TABLE CACHE (HASH CHAR(72) NOT NULL PRIMARY KEY, REQUEST BLOB SUB_TYPE 0, " +
                "RESPONSE BLOB SUB_TYPE 0, DATETIME TIMESTAMP, ISERROR SMALLINT)", cacheConnection))
                command.ExecuteNonQuery();
            return cacheConnection;
        }

        /// <summary>
        /// Wraps the already open connection; Initialize does nothing because OpenCache has already
        /// made the database.
        /// </summary>
        private class TestCacheDb : ICacheDb
        {
            public TestCacheDb(FbConnection connection)
            {
                DBConnection = connection;
                DBProvider = new FireBirdProvider(connection);
            }

            public DbConnection DBConnection { get; }
            public ProviderBase DBProvider { get; }
            public void Initialize(string dbPath = null, string dbClientLibraryPath = null) { }
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
            if (cacheConnection != null)
            {
                cacheConnection.Dispose();
                // Pooled connections still attached to the file would block DropDatabase, so the
                // pools are cleared first.
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(new FbConnectionStringBuilder { DataSource = "localhost", Database = cachePath, UserID = "SYSDBA", Password = "masterkey" }.ToString());
            }
        }
    }
}
