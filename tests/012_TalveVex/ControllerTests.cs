/*
 * Runs the TalveVex Controller end to end against a FenvatiaServer that is fed from a data folder
 * beside the test assembly. Each test instance starts its own server on a free local port and
 * stops it in Dispose. NewController joins a PGPWorker to that server's /fenvatia/ URL. Exports
 * return a cursor whose status, row count and pages are read through further calls before it is
 * closed. The two PGP tests use the worker without the server.
 */
using System;
using System.IO;
using System.Linq;
using FenvatiaXmlRpc;
using TalveVex;
using TalveVex.Model;
using Xunit;

namespace Tests.TalveVex
{
	/// <summary>
	/// The FENVATIA DataPool client (Controller over XML-RPC + PGP) against the stand-in server of stubs/FenvatiaXmlRpc.
	/// </summary>
	public class ControllerTests : IDisposable
	{
		static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
		readonly FenvatiaServer server = new FenvatiaServer(Data);
		readonly string url;

		public ControllerTests()
		{
			// Each instance takes a free port, so servers of separate tests do not clash.
			var port = AppDir.FreePort();
			server.Start("http://127.0.0.1:" + port + "/");
			// The client URL adds /fenvatia/ to the prefix the server listens on.
			url = "http://127.0.0.1:" + port + "/fenvatia/";
		}

		public void Dispose()
		{
			server.Stop();
		}

		Controller NewController(string serverKey = "server_public.asc")
		{
			// Only the server key varies; the client's secret key, pass phrase and public key stay
			// the same.
			var worker = new PGPWorker(Path.Combine(Data, serverKey), Path.Combine(Data, "client_secret.asc"), "client-pass", Path.Combine(Data, "client_public.asc"));
			return new Controller(worker, url);
		}

		[Fact]
		public void ExportsAccountsThroughCursorPages()
		{
			var controller = NewController();

			var cursor = controller.ExportAccounts(1, 2015, 1);
			Assert.Equal(0, controller.CursorStatus(cursor));
			Assert.Equal(2, controller.CursorRowcount(cursor));
			// Pages of one row at offsets 0 and 1 together hold both accounts.
			var first = controller.CursorFetch<Account>(cursor, 0, 1);
			var second = controller.CursorFetch<Account>(cursor, 1, 1);
			// A limit without an offset: the offset keeps its place (nil), so the page starts at the first row.
			Assert.Equal(new int?[] { 1001 }, controller.CursorFetch<Account>(cursor, limit: 1).Select(a => a.ACCOUNT_NO));
			controller.CursorClose(cursor);

			var accounts = first.Concat(second).ToList();
			Assert.Equal(new int?[] { 1001, 1002 }, accounts.Select(a => a.ACCOUNT_NO));
			Assert.Equal("00017", accounts[0].ACCOUNT_OLDNO);
			Assert.Equal("Иванов", accounts[0].PERSON_LNAME);
			Assert.Equal(54.3, accounts[0].FDESC_S0);
			Assert.Equal(new DateTime(1970, 3, 15), accounts[0].PERSON_BIRTHDAY);

			// One page with limit 100 takes all four calculations at once.
			var calculations = controller.CursorFetch<Calculation>(controller.ExportCalculations(1, 2015, 1), 0, 100);
			Assert.Equal(4, calculations.Count);
			Assert.Equal(new DateTime(2015, 1, 1), calculations[0].PERIOD);
		}

		[Fact]
		public void EncryptedTextEndsWithItsArmorTrailer()
		{
			var worker = new PGPWorker(Path.Combine(Data, "server_public.asc"), Path.Combine(Data, "client_secret.asc"), "client-pass", Path.Combine(Data, "client_public.asc"));

			string armored = worker.EncryptAndSign("<methodCall>Лицевые</methodCall>");

			// The armored text must hold no NUL character and must end with the armor trailer once
			// trailing white space is trimmed.
			Assert.DoesNotContain("\0", armored);
			Assert.EndsWith("-----END PGP MESSAGE-----", armored.TrimEnd());
		}

		[Fact]
		public void EncryptedAndSignedTextIsReadByDecrypt()
		{
			var worker = new PGPWorker(Path.Combine(Data, "server_public.asc"), Path.Combine(Data, "client_secret.asc"), "client-pass", Path.Combine(Data, "client_public.asc"));

			// The same worker must return the Cyrillic text unchanged.
			Assert.Equal("<methodCall>Лицевые</methodCall>", worker.Decrypt(worker.EncryptAndSign("<methodCall>Лицевые</methodCall>")));
		}

		[Fact]
		public void OtherPeriodGivesEmptyCursor()
		{
			var controller = NewController();

			// A period other than 2015 gives a cursor with no rows, not an error.
			var cursor = controller.ExportPayments(1, 2016, 5);

			Assert.Equal(0, controller.CursorRowcount(cursor));
			Assert.Empty(controller.CursorFetch<Payment>(cursor, 0, 100));
		}

		[Fact]
		public void FaultIsRetriedThenThrown()
		{
			var controller = NewController();

			// The fault ends in a plain Exception that keeps the fault's text.
			var error = Assert.Throws<Exception>(() => controller.ExportAgents(2));

			Assert.Contains("Посредник не найден", error.Message);
		}

		[Fact]
		public void AnswerThatIsNotPgpThrows()
		{
			// The URL ends with the fingerprint of the given "server" key; the stand-in knows only its own.
			var controller = NewController("client_public.asc");

			var error = Assert.Throws<Exception>(() => controller.ExportAgents(1));

			// The exact message is the controller's own, not text from the answer.
			Assert.Equal("Ошибка получения данных", error.Message);
		}
	}
}
