using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenveVik.AppSettings;
using ICSharpCode.SharpZipLib.Zip;
using SoltaBex;
using Xunit;

namespace Tests.SoltaBex
{
    /// <summary>
    /// J10 through the feedback form (001_SoltaBex) against the WebDAV and SMTP stand-ins of stubs/,
    /// started here on free ports. Needs a display (xvfb-run).
    /// </summary>
    public class FeedBackTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder under the temp path, so settings, logs, the store and the
        /// mail of different runs never mix.
        /// </summary>
        readonly string work = Path.Combine(Path.GetTempPath(), "soltabex-" + Guid.NewGuid().ToString("N"));
        readonly string store, mail, oldDir = Directory.GetCurrentDirectory();
        /// <summary>
        /// Ports are picked before the servers start, because the settings file written below has
        /// to contain them.
        /// </summary>
        readonly int davPort = AppDir.FreePort(), smtpPort = AppDir.FreePort();
        readonly List<Process> standIns = new List<Process>();

        public FeedBackTests()
        {
            store = Path.Combine(work, "store");
            mail = Path.Combine(work, "mail");
            // The servers start first. StartStandIn returns only after their first output line, so
            // both are listening before the form sends.
            standIns.Add(StartStandIn("WebDavServer/webdav_server.py", davPort, store));
            standIns.Add(StartStandIn("SmtpServer/smtp_server.py", smtpPort, mail));

            // The folder the program runs in: its settings file points it at the stand-ins.
            Directory.CreateDirectory(Path.Combine(work, "Logs"));
            Directory.CreateDirectory(Path.Combine(work, "data"));
            // The success test expects this log zipped under its own name with ".zip" and unpacked
            // back to the same text.
            File.WriteAllText(Path.Combine(work, "Logs", "2024-05-01.log"), "import failed at row 7");
            string own = Path.Combine(work, "screen.txt");
            File.WriteAllText(own, "screen");
            // Backslashes are doubled so that a Windows-style path remains a valid JSON string.
            File.WriteAllText(Path.Combine(work, "FeedBackSetting.json"),
                $"{{\"WebDavUrl\":\"http://127.0.0.1:{davPort}\",\"SmtpHost\":\"127.0.0.1\",\"SmtpPort\":{smtpPort},\"SmtpSsl\":false," +
                $"\"PersonalFiles\":[{{\"FilePath\":\"{own.Replace("\\", "\\\\")}\"}}]}}");
            // The archiver file is created after the switch, so a relative GlobalApp.Archiver path
            // lands in work and is deleted with it.
            Directory.SetCurrentDirectory(work);
            File.WriteAllText(GlobalApp.Archiver, "");
        }

        public void Dispose()
        {
            // The old directory is restored and the servers are ended before work is deleted, so
            // nothing still uses or writes into the folder.
            Directory.SetCurrentDirectory(oldDir);
            foreach (var p in standIns) { p.Kill(); p.WaitForExit(); }
            Directory.Delete(work, true);
        }

        [Fact]
        public void SendZipsFilesUploadsThemAndMailsTheLinks()
        {
            // done is satisfied by the first message box, which the form shows once its send
            // finishes.
            var boxes = RunForm(form => Send(form, "user@example.org", "УК Пример", "7701234567", "1027700000000"),
                shown => shown.Count > 0);

            Assert.StartsWith("Сообщение было отправлено", Assert.Single(boxes));
            // The download check pairs zips[i] with links[i], and both are sorted. The pairing
            // only holds while the two orders agree.
            var zips = Directory.GetFiles(store, "*.zip", SearchOption.AllDirectories).OrderBy(p => p).ToArray();
            Assert.Equal(new[] { "2024-05-01.zip", "screen.zip" }, zips.Select(Path.GetFileName));
            // Each zip lies one folder below store/INN/OGRN. The name of that folder is not
            // checked.
            Assert.Equal(Path.Combine(store, "7701234567", "1027700000000"), Path.GetDirectoryName(Path.GetDirectoryName(zips[0])));
            Assert.Equal("import failed at row 7", Unzip(zips[0], "2024-05-01.log"));
            Assert.Equal("screen", Unzip(zips[1], "screen.txt"));

            string message = File.ReadAllText(Assert.Single(Directory.GetFiles(mail)));
            Assert.Contains("Reply-To: \"reply-to\" <user@example.org>", message);
            string body = Body(message);
            Assert.Contains("ИНН: 7701234567 - ОГРН: 1027700000000", body);
            // Text before the first "href=" is dropped. Each link runs up to the next '>', so the
            // links must appear unquoted in the body.
            var links = body.Split(new[] { "href=" }, StringSplitOptions.None).Skip(1).Select(p => p.Split('>')[0]).OrderBy(p => p).ToArray();
            Assert.Equal(2, links.Length);
            for (int i = 0; i < 2; i++)
            {
                Assert.StartsWith($"http://127.0.0.1:{davPort}/7701234567/1027700000000/", links[i]);
                // Bytes downloaded through the mailed link must equal the stored zip, which proves
                // the mail points at the uploaded file.
                Assert.Equal(File.ReadAllBytes(zips[i]), new WebClient().DownloadData(links[i]));
            }
        }

        [Theory]
        [InlineData("", "УК Пример", "7701234567", "1027700000000", "E-mail")]
        [InlineData("user@example.org", "", "7701234567", "1027700000000", "Наименование")]
        [InlineData("user@example.org", "УК Пример", "", "1027700000000", "ИНН")]
        [InlineData("user@example.org", "УК Пример", "7701234567", "", "ОГРН")]
        public void EmptyRequiredFieldIsReportedAndNothingSent(string email, string name, string inn, string ogrn, string field)
        {
            // done is true at once. The validation box is recorded while act runs, because the
            // timer closes it from inside the click handler.
            var boxes = RunForm(form => Send(form, email, name, inn, ogrn), shown => true);

            Assert.Equal($"Ошибка: Не заполнено поле \"{field}\"", Assert.Single(boxes));
            // One second gives a send that was started by mistake time to reach the servers before
            // the folders are checked.
            Thread.Sleep(1000);
            Assert.Empty(Directory.GetFiles(mail));
            Assert.Empty(Directory.GetFileSystemEntries(store));
        }

        /// <summary>Fills the fields as the grid and the text box do, then presses "Отправить обращение".</summary>
        static void Send(Main form, string email, string name, string inn, string ogrn)
        {
            // The values go straight into SettingApp.FeedBackSetting, where the grid binding would
            // put them.
            SettingApp.FeedBackSetting.Email = email;
            SettingApp.FeedBackSetting.Name = name;
            SettingApp.FeedBackSetting.Inn = inn;
            SettingApp.FeedBackSetting.Ogrn = ogrn;
            Field<TextBox>(form, "textBox").Text = "Не загружается шаблон";
            // BtnStart_Click is private, so it is invoked through reflection with the form as
            // sender.
            typeof(Main).GetMethod("BtnStart_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Shows the form on an STA thread, runs act, pumps messages until done; a timer closes every
        /// message box and returns their texts.
        /// </summary>
        static List<string> RunForm(Action<Main> act, Func<List<string>, bool> done)
        {
            // boxes and error are written on the form thread and read only after Join.
            var boxes = new List<string>();
            Exception error = null;
            // WinForms needs an STA thread that pumps its own messages.
            var thread = new Thread(() =>
            {
                try
                {
                    var form = new Main();
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            // Every open form other than Main is taken as a message box. Its text
                            // comes from a private msgbox_text field when the type has one,
                            // otherwise from its title.
                            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                            {
                                var text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                                boxes.Add(text != null ? (string)text.GetValue(box) : box.Text);
                                box.Close();
                            }
                        };
                        timer.Start();
                        form.Show();
                        act(form);
                        var watch = Stopwatch.StartNew();
                        // After 60 seconds the loop gives up and returns what it has, so a missing
                        // box fails an assert instead of hanging the test.
                        while (!done(boxes) && watch.Elapsed < TimeSpan.FromSeconds(60))
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        // The log text box is detached before closing, so the log system no longer
                        // writes to a closed form.
                        AppContextHelper.Context.LogSystem.DeleteLogDest(Field<TextBox>(form, "textBoxLog"));
                        form.Close();
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // A failure on the form thread is rethrown here, so it fails the test instead of being
            // lost on that thread.
            if (error != null) throw new Exception("Form run failed", error);
            return boxes;
        }

        static string Unzip(string zip, string entry)
        {
            using (var archive = new ZipFile(zip))
            using (var reader = new StreamReader(archive.GetInputStream(archive.GetEntry(entry))))
                return reader.ReadToEnd();
        }

        static T Field<T>(Main form, string name) =>
            (T)typeof(Main).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>The decoded text of a single-part message as the SMTP stand-in stored it.</summary>
        static string Body(string message)
        {
            // Headers end at the first blank line. Base64 bodies are wrapped in CRLF lines, which
            // must be joined before decoding.
            int split = message.IndexOf("\r\n\r\n");
            string body = message.Substring(split + 4);
            return message.Substring(0, split).Contains("Content-Transfer-Encoding: base64")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "")))
                : body;
        }

        static Process StartStandIn(string script, int port, string folder, [CallerFilePath] string here = "")
        {
            // CallerFilePath is fixed at compile time, so stubs/ is found relative to this source
            // file, not the build output.
            string path = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "..", "stubs", script));
            var process = Process.Start(new ProcessStartInfo("python3", $"\"{path}\" {port} \"{folder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // This blocks until the server prints its first line, so its port is open when the
            // method returns.
            process.StandardOutput.ReadLine();  // the "listening" line
            return process;
        }
    }
}
