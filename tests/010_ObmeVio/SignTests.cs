/*
 * Signs an XML file with a certificate generated for the run and checks that verification passes
 * only for the untouched file and the signing certificate, and fails for another certificate, an
 * edited value or an unsigned file.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using ObmeVio;
using Xunit;

namespace Tests
{
    /// <summary>J9: signing with a certificate made for the run (XML signature of a file and its check).</summary>
    public class SignTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder for each instance; xUnit builds one instance per test, so each
        /// test gets its own certificate and files, and Dispose deletes the folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sign-" + Guid.NewGuid().ToString("N"));
        private readonly X509Certificate2 cert;
        private readonly string xml;

        public SignTests()
        {
            cert = new X509Certificate2(TestCertificate.MakePfx(dir, "5003000003", "Signer", "pw"), "pw");
            xml = Path.Combine(dir, "report.xml");
            // The Cyrillic address attribute puts non-ASCII text under the signature.
            File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>\n  <MKD ADDRESS=\"г. Город, ул. Лесная, 1\">12.5</MKD>\n</root>");
        }

        [Fact]
        public void XmlFileIsSignedAndVerified()
        {
            string signed = Path.Combine(dir, "report.signed.xml");

            Sign.SignXmlFile(xml, signed, cert);

            // The signed output must carry the signer's certificate as base64 DER.
            Assert.Contains("<X509Certificate>" + Convert.ToBase64String(cert.RawData) + "</X509Certificate>", File.ReadAllText(signed));
            Assert.True(Sign.VerifyXmlFile(signed, cert));
        }

        [Fact]
        public void ChangedXmlOrOtherCertificateFailsVerification()
        {
            string signed = Path.Combine(dir, "report.signed.xml");
            Sign.SignXmlFile(xml, signed, cert);
            var other = new X509Certificate2(TestCertificate.MakePfx(dir, "5004000004", "Other", "pw"), "pw");

            Assert.False(Sign.VerifyXmlFile(signed, other));

            // Editing the signed value after signing must make the check with the same certificate
            // fail.
            File.WriteAllText(signed, File.ReadAllText(signed).Replace(">12.5<", ">13.5<"));
            Assert.False(Sign.VerifyXmlFile(signed, cert));
        }

        [Fact]
        public void UnsignedXmlFailsVerification()
        {
            Assert.False(Sign.VerifyXmlFile(xml, cert));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
