/*
 * Tests the licence manager screen with a PFX certificate generated into the application's certs
 * directory for each test. One test adds the certificate, checks both the list view and the
 * LICENSE table, then selects the item and deletes it. The other checks that a wrong password
 * throws a CryptographicException and adds nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using ObmeVio.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J2: the licence manager screen (MainForm's "Менеджер лицензий", opened by itself while the database holds no
    /// licence), with a PFX certificate made for the test.
    /// </summary>
    public class LicenseManagerTests : IDisposable
    {
        private const string Inn = "5001000001";
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string pfx;
        private readonly Form form = new Form();
        private readonly LicenseManagerControl screen = new LicenseManagerControl();

        public LicenseManagerTests()
        {
            Environment.CurrentDirectory = app.Path;
            pfx = TestCertificate.MakePfx(Path.Combine(app.Path, "certs"), Inn, "Test firm", "secret");
            form.Controls.Add(screen);
            form.Show();
        }

        /// <summary>
        /// Counts only LICENSE rows that hold a certificate file, which are the rows the screen
        /// adds and removes.
        /// </summary>
        private int CertificatesInDatabase() => Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM LICENSE WHERE LICENSE_CERTFILE IS NOT NULL"));

        [Fact]
        public void LicenceIsAddedListedAndDeleted()
        {
            Assert.Empty(screen.listViewLicenses.Items);

            screen.AddLicenseFile(pfx, "secret");

            // Assert.Single returns the only item. Sub-item 0 holds the certificate's INN and
            // sub-item 1 the firm name.
            var item = Assert.Single(screen.listViewLicenses.Items.Cast<ListViewItem>());
            Assert.Equal(new[] { Inn, "Test firm" }, new[] { item.SubItems[0].Text, item.SubItems[1].Text });
            Assert.Equal(Inn, app.Scalar("SELECT LICENSE_CERTINN FROM LICENSE WHERE LICENSE_CERTFILE IS NOT NULL"));
            Assert.Equal(1, CertificatesInDatabase());

            // Deletion acts on the selected item, so the item is selected first.
            item.Selected = true;
            screen.DeleteSelectedLicense();

            Assert.Empty(screen.listViewLicenses.Items);
            Assert.Equal(0, CertificatesInDatabase());
        }

        [Fact]
        public void WrongPasswordAddsNothing()
        {
            // ThrowsAny also accepts subclasses of CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => screen.AddLicenseFile(pfx, "wrong"));

            Assert.Empty(screen.listViewLicenses.Items);
            Assert.Equal(0, CertificatesInDatabase());
        }

        public void Dispose()
        {
            form.Dispose();
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
