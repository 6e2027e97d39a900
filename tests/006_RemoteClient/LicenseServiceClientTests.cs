using System;
using RemoteClient;
using RemoteContract;
using Xunit;

namespace Tests.RemoteClient
{
    /// <summary>
    /// The client reaches its endpoint from the test assembly's config (App.config of the tests: 127.0.0.1:18090), where the licence-server stand-in is started.
    /// </summary>
    public class LicenseServiceClientTests
    {
        [Fact]
        public void LicenceCheckIsRefusedByServer()
        {
            // The stand-in runs as its own process, as the real server does (mono's WCF host leaves a
            // completed TransactionScope on its threads, which would break later Firebird connections here).
            var start = new System.Diagnostics.ProcessStartInfo("mono", "LicenseServer.exe")
            { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            var host = System.Diagnostics.Process.Start(start);
            host.StandardOutput.ReadLine();
            try
            {
                // As LicenseHelper.VerifyLicense: template from the server, then the request.
                var client = new LicenseServiceClient();
                var info = new UserInfo { INN = "5001000001", CERTINN = "5001000001", ACTIONSTATUS = default(ActionStatus), USERSTATUS = UserStatus.Cert, VERSION = "1.0.0.0" };
                string template = client.GetXMLTemplate(info);
                var doc = new System.Xml.XmlDocument();
                doc.InnerXml = template;
                Assert.Equal("5001000001", doc.DocumentElement["INN"].InnerText);

                LicenseResult result = client.IsCorrectLicense(new LicenseInfo { xmlRequestData = doc.InnerXml });

                Assert.Equal(ResultType.NotValid, result.Result);
                Assert.Equal("1.0.0.0", result.ActualVersion);
            }
            finally
            {
                if (!host.HasExited) host.Kill();
                host.WaitForExit();
            }
        }
    }
}
