/*
 * Collects a support request from the form, packs the files that GlobalApp.GetFile selects into
 * zip archives, uploads them over WebDAV and emails a summary. BtnStart_Click saves the settings
 * and checks the required fields on the UI thread, then starts ThreadFeedBack on a background
 * thread. That thread runs the stages in order: CreateArchive (which first calls ExitProgram, then
 * AddToArchive for each file), folder creation and upload through YandexDisk, MessageSend, and
 * finally StopLoader, which returns to the UI thread. Progress goes to the shared log system
 * through LogInfo, and the form's log box receives it.
 */
using FenveVik.AppSettings;
using FenveVik.Helpers;
using FenveVik.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace SoltaBex
{
    public partial class Main : Form
    {
        LogBase logger;
        /// <summary>
        /// Captured once when the form is created, so every send from this form instance reuses the
        /// same timestamp for the upload folder and the mail subject.
        /// </summary>
        public DateTime deteNow = DateTime.Now;
        public Main()
        {
            InitializeComponent();
            loaderImage.Visible = false;
            // Settings must be loaded before the grid is bound and before the saved type and text
            // below are read.
            SettingApp.LoadSetting();
            settingsGrid.SelectedObject = SettingApp.SettingBase;

            ComboBoxType[] enumValues = (ComboBoxType[])Enum.GetValues(typeof(ComboBoxType));
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            items.AddRange(enumValues.Select(p => new ComboBoxItem(p, EnumDescription(p))));
            typeComboBox.Items.AddRange(items.ToArray());
            // Uses the saved type's hash code as the index. For an int-based enum that is its
            // numeric value, so the index matches only when the values run 0, 1, 2… in the order
            // Enum.GetValues returns them. Without saved settings the first item is selected.
            typeComboBox.SelectedIndex = (SettingApp.SettingBase as FeedBackSetting) != null ? (SettingApp.SettingBase as FeedBackSetting).TypeЕreatment.GetHashCode() : 0;
            textBox.Paste((SettingApp.SettingBase as FeedBackSetting) != null ? (SettingApp.SettingBase as FeedBackSetting).TextЕreatment : "");
        }
        protected override void OnLoad(EventArgs e)
        {
            // The text box logger is registered before base.OnLoad raises Load, so messages logged
            // from Load handlers already reach textBoxLog.
            logger = AppContextHelper.Context.LogSystem.AddLogDest(new TextBoxLogger(LogLevel.Info, textBoxLog, "FeedBack"));
            base.OnLoad(e);
        }
        /// <summary>
        /// Called from the background send thread. Invoke marshals the message box and the loader
        /// change onto the UI thread.
        /// </summary>
        public void StopLoader()
        {
            Action invokeAction = () =>
            {
                MessageBox.Show(this, "Сообщение было отправлено. На указанную вами почту будут приходить уведомления обо всех работах над вашим обращением", "Информационное сообщение", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                loaderImage.Visible = false;
            };
            if (InvokeRequired)
                Invoke(invokeAction);
            else
                invokeAction();
        }
        #region Событие нажатия на кнопку (Отправить обращение)
        private void BtnStart_Click(object sender, EventArgs e)
        {
            try
            {
                loaderImage.Visible = true;
                LogInfo("Начало формирования обращения", LogLevel.Info);
                // Settings are saved first so the checks below see the values the user just typed.
                // If nothing is selected in the combo box, the cast gives null, and the catch
                // reports the exception.
                SettingApp.SaveSetting(textBox.Text, (typeComboBox.SelectedItem as ComboBoxItem).Value);
                LogInfo("1 Этап. Проверка заполнения полей настроек", LogLevel.Info);

                // Each missing field throws. The catch shows its message and hides the loader, and
                // no thread is started.
                if (string.IsNullOrEmpty(SettingApp.FeedBackSetting.Email))
                    throw new Exception($"Ошибка: Не заполнено поле \"E-mail\"");
                if (string.IsNullOrEmpty(SettingApp.FeedBackSetting.Name))
                    throw new Exception($"Ошибка: Не заполнено поле \"Наименование\"");
                if (string.IsNullOrEmpty(SettingApp.FeedBackSetting.Inn))
                    throw new Exception($"Ошибка: Не заполнено поле \"ИНН\"");
                if (string.IsNullOrEmpty(SettingApp.FeedBackSetting.Ogrn))
                    throw new Exception($"Ошибка: Не заполнено поле \"ОГРН\"");

                LogInfo("1 Этап. Завершён", LogLevel.Info);

                // The work runs on a background thread so the form stays responsive. IsBackground
                // keeps this thread from holding the process open after the form closes.
                Thread thread = new Thread(ThreadFeedBack) { IsBackground=true };
                thread.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogInfo(ex.Message, LogLevel.Info);
                loaderImage.Visible = false;
            }
        }

        /// <summary>
        /// Returns the paths of the archives that were built. A file whose archiving fails is
        /// logged and skipped rather than stopping the loop. The exception from a cancelled
        /// ExitProgram propagates to the caller.
        /// </summary>
        List<string> CreateArchive()
        {
            LogInfo($"2 Этап. Начало архивации файлов", LogLevel.Info);
            ExitProgram();
            List<string> listPath = new List<string>();
            LogInfo($"Получение путей файлов", LogLevel.Info);
            List<string> paths = GlobalApp.GetFile(SettingApp.FeedBackSetting);
            foreach (string path in paths)
            {
                LogInfo($"Архивация файла {GlobalApp.GetFileNameFull(path)}", LogLevel.Info);

                // Each file gets its own archive, named after the file, in GlobalApp.DirArchiver.
                string zipfile = Path.Combine(GlobalApp.DirArchiver, $"{GlobalApp.GetFileName(path)}.zip");
                bool result = AddToArchive(zipfile, path);

                if (result)
                {
                    listPath.Add(zipfile);
                    LogInfo($"Успешная архивация файла", LogLevel.Info);
                }
                else
                    LogInfo($"Неуспешная архивация файла", LogLevel.Info);
            }

            LogInfo($"2 Этап. Завершён", LogLevel.Info);
            return listPath;
        }
        void ThreadFeedBack()
        {
            try
            {
                List<string> listPath = CreateArchive();
                LogInfo($"3 Этап. Процесс отправки файлов", LogLevel.Info);
                // With no archives, the uploads are skipped, but the email is still sent.
                if (listPath.Count > 0)
                {
                    string urlDir = SettingApp.FeedBackSetting.Inn;
                    // Builds the nested path <Inn>/<Ogrn>/<date>%20<time> one level at a time with
                    // MKCOL, because WebDAV creates a collection only when its parent exists. The
                    // %20 is an encoded space between the date and the time.
                    YandexDisk.MakeDirectory($"{SettingApp.FeedBackSetting.WebDavUrl}/{urlDir}", "MKCOL"); 
                    urlDir = $"{urlDir}/{SettingApp.FeedBackSetting.Ogrn}";
                    YandexDisk.MakeDirectory($"{SettingApp.FeedBackSetting.WebDavUrl}/{urlDir}", "MKCOL");
                    urlDir = $"{urlDir}/{deteNow.ToString("yyyy-MM-dd")}%20{deteNow.ToString("HH-mm-ss")}";
                    YandexDisk.MakeDirectory($"{SettingApp.FeedBackSetting.WebDavUrl}/{urlDir}", "MKCOL");
                    foreach (string path in listPath)
                    {
                        string fileName = GlobalApp.GetFileNameFull(path);
                        LogInfo($"Отправка файла {fileName}", LogLevel.Info);

                        YandexDisk.UploadFile($"{SettingApp.FeedBackSetting.WebDavUrl}/{urlDir}/{fileName}", "PUT", path);
                        YandexDisk.PublishFile($"{SettingApp.FeedBackSetting.WebDavUrl}/{urlDir}/{fileName}", "PROPPATCH", fileName);
                    }
                }
                LogInfo($"3 Этап. Завершён", LogLevel.Info);
                LogInfo($"4 Этап. Отправка письма", LogLevel.Info);
                string dataFile = "";
                string divClass = $"\"system\"";
                // Turns each ArchiverUrl entry into a link, with the key HTML-encoded as the text
                // and the value as the href. The dictionary is then replaced with an empty one so
                // that later sends do not repeat these links.
                foreach (var item in YandexDisk.ArchiverUrl)
                    dataFile += $"<a id={divClass} href={item.Value}>{WebUtility.HtmlEncode(item.Key)}</a><br>";
                YandexDisk.ArchiverUrl = new Dictionary<string, string>();

                // User-entered values are HTML-encoded because the body is sent as HTML.
                string messageBody = $"<html><body><p id={divClass}>{WebUtility.HtmlEncode(SettingApp.FeedBackSetting.Name)} - ИНН: {WebUtility.HtmlEncode(SettingApp.FeedBackSetting.Inn)} - ОГРН: {WebUtility.HtmlEncode(SettingApp.FeedBackSetting.Ogrn)}</p><br><p>{WebUtility.HtmlEncode(SettingApp.FeedBackSetting.TextЕreatment)}</p><br><p id={divClass}>{dataFile}</p></body></html>";
                string messageSubject = $"{SettingApp.FeedBackSetting.Name} - {SettingApp.FeedBackSetting.TypeЕreatment.GetText()} - {deteNow.ToString("yyyy-MM-dd")} {deteNow.ToString("HH-mm-ss")}";
                
                MessageSend(messageSubject, messageBody, SettingApp.FeedBackSetting.Email);

                // Removes the local archives only after the mail has gone out. Any earlier
                // exception skips this step.
                if (Directory.Exists(GlobalApp.DirArchiver))
                    Directory.Delete(GlobalApp.DirArchiver, true);

                LogInfo($"4 Этап. Завершён", LogLevel.Info);
                LogInfo("Обращение сформировано и отпралено", LogLevel.Info);
                StopLoader();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogInfo(ex.Message, LogLevel.Info);
                // Hides the loader through Invoke because this code runs on the background thread.
                Invoke((Action)(() => loaderImage.Visible = false));
            }
        }
        /// <summary>
        /// Returns a task that completes once after the given interval. AutoReset = false makes the
        /// timer fire only a single time, and TrySetResult tolerates a repeated call.
        /// </summary>
        public static Task Delay(double milliseconds)
        {
            var tcs = new TaskCompletionSource<bool>();
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += (obj, args) => tcs.TrySetResult(true);
            timer.Interval = milliseconds;
            timer.AutoReset = false;
            timer.Start();
            return tcs.Task;
        }
        /// <summary>
        /// Reads the Description attribute of the enum field with the same name. A member without
        /// the attribute causes a NullReferenceException.
        /// </summary>
        public string EnumDescription(ComboBoxType comboBoxType)
        {
            var type = typeof(ComboBoxType);
            var memberInfo = type.GetField(comboBoxType.ToString());
            var descriptionAttribtue = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(memberInfo, typeof(System.ComponentModel.DescriptionAttribute));
            return descriptionAttribtue.Description;
        }
        /// <summary>
        /// Returns false, with no exception, when the 7z library file is missing or compression
        /// throws. The directory flag switches between packing a whole folder and packing a single
        /// file.
        /// </summary>
        public bool AddToArchive(string fileName, string path, bool directory = false)
        {
            try
            {
                if (File.Exists(GlobalApp.Archiver))
                {
                    // The library path must be set before the compressor is created.
                    SevenZip.SevenZipBase.SetLibraryPath(GlobalApp.Archiver);
                    SevenZip.SevenZipCompressor zip = new SevenZip.SevenZipCompressor()
                    {
                        ArchiveFormat = SevenZip.OutArchiveFormat.Zip,
                        CompressionLevel = SevenZip.CompressionLevel.Ultra,
                        CompressionMode = SevenZip.CompressionMode.Create,
                        TempFolderPath = Path.GetTempPath()
                    };
                    if (directory)
                        zip.CompressDirectory(path, fileName, false);
                    else
                        zip.CompressFiles(fileName, path);
                        

                    return true;
                }
                else
                {

                    LogInfo($"Архиватор 7z по пути \"{GlobalApp.Archiver}\" не найден", LogLevel.Info);
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// The sender and the recipient are fixed. The user's address appears only in Reply-To, so
        /// replies go back to the user. Any failure is rethrown with the host, the port and the
        /// original message.
        /// </summary>
        public void MessageSend(string subject, string body, string email)
        {
            try
            {
                using (MailMessage mail = new MailMessage())
                {
                    SmtpClient Smtp = new SmtpClient(SettingApp.FeedBackSetting.SmtpHost, SettingApp.FeedBackSetting.SmtpPort)
                    {
                        DeliveryMethod = SmtpDeliveryMethod.Network,
                        UseDefaultCredentials = false,
                        Credentials = new NetworkCredential("helpdesk@feedback.example", "<smtp-password>"),
                        EnableSsl = SettingApp.FeedBackSetting.SmtpSsl
                    };

                    mail.From = new MailAddress("helpdesk@feedback.example");
                    mail.To.Add(new MailAddress("helpdesk@feedback.example"));
                    mail.Subject = subject;
                    // UTF-8 subject encoding keeps Cyrillic text intact.
                    mail.SubjectEncoding = Encoding.UTF8;
                    mail.Priority = MailPriority.High;
                    mail.IsBodyHtml = true;
                    mail.Body = body;
                    mail.ReplyToList.Add(new MailAddress(email, "reply-to"));
                    Smtp.Send(mail);
                }
            }
            catch (Exception exc)
            {
                throw new Exception($"Ошибка при отправке обращения через\nHOST: \"{SettingApp.FeedBackSetting.SmtpHost}\"\nPORT: {SettingApp.FeedBackSetting.SmtpPort}\n{exc.Message}");
            }
            
        }
        #endregion
        #region Events
        /// <summary>
        /// Static, so it can be called from any thread. It writes through the shared log system
        /// with the Info level by default.
        /// </summary>
        public static void LogInfo(string text, LogLevel level = LogLevel.Info) => AppContextHelper.Context.LogSystem.Log(text, level, "", true);
        /// <summary>
        /// If any "ObmeVio" process is running, the user must agree to close it. OK kills every
        /// matching process. Cancel throws, which ends the whole send.
        /// </summary>
        private void ExitProgram()
        {
            Process[] pname = Process.GetProcessesByName("ObmeVio");
            if ((pname != null ? pname.Length != 0 : false))
            {
                DialogResult result = MessageBox.Show(this, "Для отправки обращения необходимо закрыть программу, При нажатии на кнопку \"ОК\" программа будет автоматически закрыта", "Информационное сообщение", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.OK)
                {
                    foreach (Process p in pname)
                        p.Kill();
                }
                else
                    throw new Exception("Действие было приостановлено");
            }
        }
        /// <summary>
        /// Opens an existing folder in the system shell. For a missing folder it shows a message.
        /// </summary>
        private void BtnClick(string path)
        {
            if (Directory.Exists(path) == false) MessageBox.Show($"Не удалось найти папку по пути {path}", "Информационное сообщение", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else Process.Start(path);
        }
        /// <summary>
        /// Saves settings and builds the archives without uploading or mailing. The save sits
        /// outside the try block, so its exceptions are not caught here.
        /// </summary>
        private void BtnCreateArchive_Click(object sender, EventArgs e)
        {
            SettingApp.SaveSetting(textBox.Text, (typeComboBox.SelectedItem as ComboBoxItem).Value);
            try
            {
                CreateArchive();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogInfo(ex.Message, LogLevel.Info);
            }
        }
        private void BtnFolderLog_Click(object sender, EventArgs e)
        {
            BtnClick(GlobalApp.DirLog);
        }
        private void BtnFolderExport_Click(object sender, EventArgs e)
        {
            BtnClick(GlobalApp.DirExport);
        }
        private void BtnFolderCacher_Click(object sender, EventArgs e)
        {
            BtnClick(GlobalApp.DirCacher);
        }
        private void BtnFolderImport_Click(object sender, EventArgs e)
        {
            BtnClick(GlobalApp.DirImport);
        }
        #endregion
    }
}
