/*
 * Forwards license checks and XML template requests to a remote ILicenseService, relaying each
 * call unchanged through the WCF channel that ClientBase opens.
 */
using RemoteContract;
using System.ServiceModel;

namespace RemoteClient
{
    public class LicenseServiceClient : ClientBase<ILicenseService>
    {
        public LicenseResult IsCorrectLicense(LicenseInfo licenseInfo)
        {
            return Channel.IsCorrectLicense(licenseInfo);
        }

        public string GetXMLTemplate(UserInfo userInfo)
        {
            return Channel.GetXMLTemplate(userInfo);
        }
    }
}
