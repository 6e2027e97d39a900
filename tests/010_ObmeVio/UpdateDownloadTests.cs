/*
 * Drives the version updater against a local Python update server. Each test publishes a version
 * file and a 7z archive, builds an Updater over three controls of a shown form, and pumps the
 * message loop until the label reaches an expected text. Requests go through the proxy read from
 * ObmeVio.exe.config. The process-wide current directory and default proxy are swapped in the
 * constructor and restored in Dispose, so relative paths such as "update" land in the test's own
 * program folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using VersionUpdater;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J3: the update line of the main window (VersionUpdater.Updater with DownloaderJKH) against the update-server
    /// stand-in (stubs/UpdateServer), reached through the proxy setting of ObmeVio's App.config: version check,
    /// download, MD5 check and the unpacking through data/7z.exe (Debian's 7z).
    /// </summary>
    public class UpdateDownloadTests : IDisposable
    {
        private readonly AppDir app = new AppDir();
        /// <summary>
        /// The current directory and the default proxy are process-wide, so both are saved here for
        /// Dispose to put back.
        /// </summary>
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly IWebProxy oldProxy = WebRequest.DefaultWebProxy;
        private readonly string serverDir;
        private Process server;
        private readonly Form form = new Form();
        private readonly Label label = new Label { AutoSize = true };
        private readonly Button button = new Button { AutoSize = true };
        private readonly Label comment = new Label { AutoSize = true };

        public UpdateDownloadTests()
        {
            Environment.CurrentDirectory = app.Path;
            serverDir = Path.Combine(app.Path, "server");
            Directory.CreateDirectory(Path.Combine(serverDir, "src", "files"));

            // The proxy exactly as the program's config sets it.
            var proxy = XDocument.Load(Path.Combine(app.Path, "ObmeVio.exe.config")).Descendants("defaultProxy").Single();
            // The second argument turns on bypass for local addresses, and the config's add
            // entries become the bypass list.
            WebRequest.DefaultWebProxy = new WebProxy((string)proxy.Element("proxy").Attribute("proxyaddress"), true,
                proxy.Descendants("add").Select(a => (string)a.Attribute("address")).ToArray());

            form.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, Controls = { label, button, comment } });
            form.Show();
        }

        /// <summary>Puts version.txt and the 7z archive updatefile.txt where the stand-in serves them, and starts it.</summary>
        private byte[] Publish(string version, bool damaged = false)
        {
            File.WriteAllText(Path.Combine(serverDir, "src", "files", "new.txt"), "новый файл");
            // The archive holds the files folder itself, so it unpacks as files/new.txt; -bd only
            // turns off 7z's progress output.
            AppDir.Run("sh", "-c", "cd '" + Path.Combine(serverDir, "src") + "' && 7z a -bd ../updatefile.txt files");
            byte[] archive = File.ReadAllBytes(Path.Combine(serverDir, "updatefile.txt"));
            // With damaged set, the published MD5 is that of a single zero byte and does not match
            // the archive that is downloaded. The hex is uppercase with the dashes removed.
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(damaged ? new byte[1] : archive)).Replace("-", "");
            // The version, the MD5 and a [comment] block each sit on CRLF lines; the comment body
            // is what the Updater shows in its comment label.
            File.WriteAllText(Path.Combine(serverDir, "version.txt"), version + "\r\n" + md5 + "\r\n[comment]\r\nИсправления\r\n[/comment]\r\n", Encoding.UTF8);

            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(AppDir.Root, "stubs", "UpdateServer", "update_server.py") + "\" 18091 \"" + serverDir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Reading one line blocks until the server prints its first output, so no Updater
            // starts before the server is up.
            server.StandardOutput.ReadLine();
            return archive;
        }

        private void WaitForLabel(string text, Func<bool> andThen = null)
        {
            var end = DateTime.Now.AddSeconds(60);
            // Polls for up to 60 seconds. Application.DoEvents lets queued control updates run on
            // this thread, and andThen waits for a control that is set after the label. The final
            // assert reports the label text on time-out.
            while (!(label.Text == text && (andThen == null || andThen())) && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.Equal(text, label.Text);
        }

        [Fact]
        public void NewVersionIsDownloadedCheckedAndUnpacked()
        {
            byte[] archive = Publish("1.0.8.6");

            new VersionUpdater.Updater(new DownloaderJKH(), label, button, comment);
            // The label, the button and the comment are set one after another by the update thread.
            WaitForLabel("Доступна новая версия 1.0.8.6", () => comment.Visible);
            Assert.Equal("Исправления", comment.Text);
            Assert.Equal("Загрузить обновление", button.Text);

            button.PerformClick();
            WaitForLabel("Обновление готово к установке");
            // The download is saved as update/updatefile.upd under the current directory and must
            // be byte-equal to the published archive.
            Assert.Equal(archive, File.ReadAllBytes(Path.Combine("update", "updatefile.upd")));

            // What "Установить" does first: unpack the archive with the archiver beside the program.
            UpdateCore.ExtractFromArchive(Path.Combine(UpdateCore.path_updateFolder, UpdateCore.name_update), UpdateCore.path_unpackUpdateFolder);
            Assert.Equal("новый файл", File.ReadAllText(Path.Combine("update", "unpack", "files", "new.txt")));
        }

        [Fact]
        public void DamagedDownloadIsThrownAway()
        {
            Publish("1.0.8.6", damaged: true);

            new VersionUpdater.Updater(new DownloaderJKH(), label, button, comment);
            WaitForLabel("Доступна новая версия 1.0.8.6", () => comment.Visible);
            button.PerformClick();

            WaitForLabel("Обновление невозможно, файл обновления повреждён");
            // After the MD5 mismatch the whole update folder is gone, not just the file.
            Assert.False(Directory.Exists("update"));
        }

        [Fact]
        public void SameVersionIsNotOffered()
        {
            Publish("1.0.8.5");

            new VersionUpdater.Updater(new DownloaderJKH(), label, button, comment);

            // The label and then the button are set by the update thread.
            WaitForLabel("Установлена последняя версия программы.", () => button.Text == "Повторить");
            Assert.Equal("Повторить", button.Text);
        }

        public void Dispose()
        {
            // Kills the server only if Publish started it and it is still running.
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            form.Dispose();
            WebRequest.DefaultWebProxy = oldProxy;
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
