using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J2/J5: an export started from the export screen is refused by the licence-server stand-in (stubs/LicenseServer,
    /// run as its own process). The client reads its endpoint from the test config; under Mono, a Firebird connection
    /// opened after the configuration was read leaves later reads without the config's sections, so only one such check
    /// can run per process: this class runs in a process of its own (tools/test.sh).
    /// </summary>
    public class LicenceServerCheckTests : IDisposable
    {
        private readonly Process server = Process.Start(new ProcessStartInfo("mono", "LicenseServer.exe")
        { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });

        public LicenceServerCheckTests()
        {
            Assert.StartsWith("Licence server stand-in", ReadLine());
        }

        /// <summary>A line the stand-in printed, or a failure when it printed nothing (it was not asked).</summary>
        private string ReadLine()
        {
            Task<string> line = server.StandardOutput.ReadLineAsync();
            Assert.True(line.Wait(TimeSpan.FromSeconds(30)), "the licence-server stand-in was not asked");
            return line.Result;
        }

        [Fact]
        public void GisExportIsRefusedByServer()
        {
            using (var export = new ExportTests())
            {
                export.Open("5001000001");

                var said = export.Start("ГИС ЖКХ");

                Assert.Equal(new[] { "Проверка лицензии: Лицензия не действительна" }, said);
                Assert.Equal(1, export.addLicenseRequests);
                // The refusal came from the stand-in, to the signed request of the licensed firm.
                Assert.StartsWith("GetXMLTemplate INN=5001000001 CERTINN=5001000001", ReadLine());
                Assert.EndsWith("NotValid", ReadLine());
            }
        }

        public void Dispose()
        {
            if (!server.HasExited) server.Kill();
            server.WaitForExit();
        }
    }
}
