using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// A licence certificate made for the test run (openssl): RSA key, self-signed, the firm's INN and name in the
    /// subject alternative name as the licence code reads them ("INN=...|RN=..."), saved as a PFX with a password.
    /// Tests use ordinary INNs only, never the special licence INNs.
    /// </summary>
    internal static class TestCertificate
    {
        public static string MakePfx(string folder, string inn, string firmName, string password)
        {
            Directory.CreateDirectory(folder);
            string key = Path.Combine(folder, inn + ".key"), crt = Path.Combine(folder, inn + ".crt"), pfx = Path.Combine(folder, inn + ".pfx");
            Run("req -x509 -newkey rsa:2048 -nodes -days 30 -keyout \"" + key + "\" -out \"" + crt + "\" -subj \"/CN=" + firmName +
                "\" -addext \"subjectAltName=DNS:=|INN=" + inn + "|RN=" + firmName + "\"");
            // 3DES and SHA1: the PKCS#12 form Mono reads.
            Run("pkcs12 -export -in \"" + crt + "\" -inkey \"" + key + "\" -out \"" + pfx + "\" -passout pass:" + password +
                " -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            return pfx;
        }

        private static void Run(string args)
        {
            var info = new ProcessStartInfo("openssl", args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException("openssl " + args + ": " + error);
            }
        }
    }
}
