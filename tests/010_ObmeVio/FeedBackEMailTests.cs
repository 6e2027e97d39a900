/*
 * Starts a Python SMTP server on port 18025 that stores each received letter as a file in a mail
 * folder. It then shows the export screen and switches it to its feedback page. Tests fill the
 * page's private fields, reached by reflection through Field, press the send button and check the
 * message boxes and the stored letter. Dispose closes the form, kills the server if it still runs
 * and removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FenveVik.AppSettings;
using ObmeVio.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J5.5: the export screen's feedback page sends the letter with its attachments through Global.SendFeedBackEMail
    /// to the SMTP stand-in (tests/App.config points the FeedBackSmtp* settings at it).
    /// </summary>
    public class FeedBackEMailTests : IDisposable
    {
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Folder that the server script is given for stored letters; the tests expect one file per
        /// letter.
        /// </summary>
        private readonly string mail;
        private readonly Process smtp;
        private readonly Form form = new Form();
        private readonly ExportControl screen;

        public FeedBackEMailTests()
        {
            Environment.CurrentDirectory = app.Path;
            AppSetting.LoadSetting();
            mail = Path.Combine(app.Path, "mail");
            smtp = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(AppDir.Root, "stubs", "SmtpServer", "smtp_server.py") + "\" 18025 \"" + mail + "\"") { UseShellExecute = false });
            // Polls at most 100 times, 100 ms apart (about 10 seconds), until a TCP connect to the
            // port succeeds. The constructor goes on either way.
            for (var i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
            screen = new ExportControl();
            form.Controls.Add(screen);
            form.Show();
            ExportTests.AllControls(screen).OfType<Button>().First(b => b.Text == "Обратная связь").PerformClick();
        }

        private static bool Listening()
        {
            try { using (new TcpClient("127.0.0.1", 18025)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// Reads a private instance field of the screen by its exact name. If a field is renamed,
        /// GetField returns null and the call fails.
        /// </summary>
        private T Field<T>(string name) => (T)typeof(ExportControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);

        private System.Collections.Generic.List<string> Send()
        {
            var button = Field<Button>("btnSendFeedBack");
            return MessageBoxes.Answer(() =>
            {
                button.PerformClick();
                var end = DateTime.Now.AddSeconds(30);
                // The button's caption is expected to change while the letter is sent. The loop
                // pumps messages for up to 30 seconds until the caption is Отправить again, then
                // one more DoEvents lets the result be shown.
                while (button.Text != "Отправить" && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(50); }
                Application.DoEvents();
            });
        }

        [Fact]
        public void LetterWithAttachmentReachesSmtpServer()
        {
            string attachment = Path.Combine(app.Path, "report.txt");
            File.WriteAllText(attachment, "row 7 failed");
            Field<TextBox>("textBox1").Text = "Export error";
            Field<TextBox>("textBox3").Text = "user@example.org";
            Field<TextBox>("textBox2").Text = "Please help";
            var grid = Field<DataGridView>("dataGridViewAttachment");
            // The row shows only the file name, while its Tag holds the full path of the file to
            // attach.
            grid.Rows[grid.Rows.Add("report.txt")].Tag = attachment;

            Assert.Equal(new[] { ": Письмо отправлено." }, Send());

            string letter = File.ReadAllText(Assert.Single(Directory.GetFiles(mail)));
            Assert.Contains("support@mailbox.example", letter);
            Assert.Contains("Export error", letter);
            Assert.Contains("report.txt", letter);
            // The attachment is carried base64-encoded in the letter, so the encoded form of its
            // text is searched for.
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("row 7 failed")), letter);
            // Sending the letter is expected to empty the attachment list.
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void LetterWithoutContactsIsNotSent()
        {
            Field<TextBox>("textBox1").Text = "Export error";

            // Only the subject is filled and the contact field stays empty, so the screen refuses
            // before anything reaches the server.
            Assert.Equal(new[] { ": Перед отправкой письма введите свои контактные данные." }, Send());
            // The mail folder may not exist at all when no letter arrived.
            Assert.False(Directory.Exists(mail) && Directory.GetFiles(mail).Any());
        }

        public void Dispose()
        {
            form.Dispose();
            if (!smtp.HasExited) smtp.Kill();
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
