/*
 * Holds process-wide database state and a feedback-mail helper. CreateDataBaseConnection builds a
 * Firebird connection string, using a remote server from server.ini when that file has at least
 * two lines, otherwise an embedded database file. CreateDBSet opens that connection once and
 * stores the connection, provider and data handler in static fields that later calls reuse. Each
 * DBSet it returns is new but wraps that shared state. SendFeedBackEMail sends a message over
 * SMTP, with host, port and SSL taken from appSettings or defaults.
 */
using DBSetExtension;
using DBSetExtension.Provider;
using FirebirdSql.Data.FirebirdClient;
using FenveVik.Logging;
using System;
using System.Configuration;
using System.CodeDom.Compiler;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace FenveVik
{
    public static class Global
    {
        /// <summary>
        /// Assigned only inside CreateDBSet; while it is non-null, later calls skip opening and
        /// reuse the provider and handler below.
        /// </summary>
        public static DbConnection DBConnection;
        public static ProviderBase DBProvider;
        public static DBSetDataHandler DBDataHandler;

        public static DbConnection CreateDataBaseConnection(string dbPath = null, string dbClientLibraryPath = null)
        {
            if (dbPath == null)
                dbPath = @"Fb\Db\JKH.FDB";
            FbConnectionStringBuilder Csb = new FbConnectionStringBuilder();
            string[] strs = new string[0];
            var path = "";
            // The path is relative to the working directory; a missing file leaves strs empty,
            // which selects embedded mode.
            path += @"server.ini";
            if (File.Exists(path))
                strs = File.ReadAllLines(path, Encoding.UTF8);

            if (strs.Length >= 2)
            {
                Csb.ServerType = FbServerType.Default;
                Csb.DataSource = strs[0];
                // Lines past the second are ignored. Example: a second line of C:\Data\ has both
                // end backslashes trimmed, giving C:\Data\JKH.FDB.
                Csb.Database = strs[1].Trim('\\') + "\\JKH.FDB";
            }
            else
            {
                Csb.ServerType = FbServerType.Embedded;
                Csb.DataSource = "Embedded";
                Csb.Database = dbPath;
                // Without a path, the default library path resolves against the working directory;
                // with one, fbembed.dll is appended to that directory's full name.
                if(dbClientLibraryPath == null)
                    Csb.ClientLibrary = new DirectoryInfo(@"Fb\Client\fbembed.dll").FullName;
                else
                    Csb.ClientLibrary = new DirectoryInfo(dbClientLibraryPath).FullName + @"\fbembed.dll";
            }
            Csb.Dialect = 3;
            Csb.Password = "masterkey";
            Csb.UserID = "SYSDBA";
            Csb.Charset = "WIN1251";
            return new FbConnection(Csb.ToString());
        }
        public static DBSet CreateDBSet(string dbPath = null, string dbClientLibraryPath = null)
        {
            if (DBConnection == null)
            {
                DbConnection connection = CreateDataBaseConnection(dbPath, dbClientLibraryPath);
                connection.Open();
                DBConnection = connection;
                DBProvider = new FireBirdProvider(DBConnection);
                DBDataHandler = new DBSetDataHandler();
            }
            // Every call returns a separate DBSet, and all of them use the one connection opened
            // above.
            return new DBSet(DBProvider, DBDataHandler);
        }

        public static void SendFeedBackEMail(string caption, string message, string[] attachmentFiles = null)
        {
            // Сервер почты можно задать в appSettings файла .config программы: FeedBackSmtpHost, FeedBackSmtpPort, FeedBackSmtpSsl
            string smtpAddress = ConfigurationManager.AppSettings["FeedBackSmtpHost"] ?? "smtp.mail.ru";
            string mailAddress = "feedback@mailbox.example";
            string mailPassword = "<SMTP_PASSWORD>";
            string mailTo = "support@mailbox.example";

            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(mailAddress);
            mail.To.Add(new MailAddress(mailTo));

            mail.Subject = caption;
            mail.Body = message;
            if (attachmentFiles != null)
                for (int i = 0; i < attachmentFiles.Length; i++)
                {
                    System.Net.Mail.Attachment attachment;
                    attachment = new System.Net.Mail.Attachment(attachmentFiles[i]);
                    mail.Attachments.Add(attachment);
                }

            SmtpClient smtp = new SmtpClient();
            smtp.Host = smtpAddress;
            // Missing settings default to port 587 with SSL on; a malformed value makes int.Parse
            // or bool.Parse throw before anything is sent.
            smtp.Port = int.Parse(ConfigurationManager.AppSettings["FeedBackSmtpPort"] ?? "587");
            smtp.EnableSsl = bool.Parse(ConfigurationManager.AppSettings["FeedBackSmtpSsl"] ?? "true");
            // The login name is the part of the sender address before the @.
            NetworkCredential Credentials = new NetworkCredential(mailAddress.Split('@')[0], mailPassword);
            smtp.Credentials = Credentials;
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtp.Send(mail);
            // Disposing the message also disposes the attachments added to it.
            mail.Dispose();
        }
    }
}
