// Stand-in for the licence server that RemoteClient.LicenseServiceClient calls (the real server
// can't be had). It hosts RemoteContract.ILicenseService over basicHttpBinding on 127.0.0.1 and
// refuses every licence: IsCorrectLicense always answers ResultType.NotValid. It never hands out a
// valid licence.
using System;
using System.ServiceModel;
using System.Xml.Linq;
using RemoteContract;

namespace LicenseServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LicenseService : ILicenseService
    {
        /// <summary>
        /// The request document the client signs and sends back to IsCorrectLicense.
        /// </summary>
        public string GetXMLTemplate(UserInfo userInfo)
        {
            Console.WriteLine($"GetXMLTemplate INN={userInfo?.INN} CERTINN={userInfo?.CERTINN} ACTIONSTATUS={userInfo?.ACTIONSTATUS} USERSTATUS={userInfo?.USERSTATUS} VERSION={userInfo?.VERSION}");
            return new XElement("LicenseRequest",
                new XElement("INN", userInfo?.INN),
                new XElement("CERTINN", userInfo?.CERTINN),
                new XElement("ACTIONSTATUS", userInfo?.ACTIONSTATUS),
                new XElement("USERSTATUS", userInfo?.USERSTATUS),
                new XElement("VERSION", userInfo?.VERSION)).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Always NotValid. ActualVersion repeats the version named in the request, so the refusal,
        /// not a version mismatch, is what the client sees.
        /// </summary>
        public LicenseResult IsCorrectLicense(LicenseInfo licenseInfo)
        {
            string version = null;
            try
            {
                version = (string)XElement.Parse(licenseInfo?.xmlRequestData ?? string.Empty).Element("VERSION");
            }
            catch (System.Xml.XmlException)
            {
            }
            int length = licenseInfo?.xmlRequestData?.Length ?? 0;
            Console.WriteLine($"IsCorrectLicense request {length} chars: NotValid");
            return new LicenseResult { Result = ResultType.NotValid, ResultLog = "Licence server stand-in: licence refused", ActualVersion = version };
        }
    }

    public static class Program
    {
        public const string DefaultAddress = "http://127.0.0.1:18090/LicenseService";

        /// <summary>
        /// Opens the service at the address; the caller closes the host.
        /// </summary>
        public static ServiceHost Start(string address)
        {
            var host = new ServiceHost(new LicenseService(), new Uri(address));
            // Exact host matching keeps the listener on the address given (127.0.0.1), not on all
            // interfaces.
            var binding = new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact };
            host.AddServiceEndpoint(typeof(ILicenseService), binding, string.Empty);
            host.Open();
            return host;
        }

        /// <summary>
        /// LicenseServer.exe [address]; runs until Enter or end of input.
        /// </summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            var host = Start(address);
            Console.WriteLine("Licence server stand-in (always refuses) listening on " + address);
            if (Console.ReadLine() == null)
            {
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            host.Close();
        }
    }
}
