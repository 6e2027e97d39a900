/*
 * A standalone installer started with the main program's process name as its first argument. Main
 * stores the arguments and runs FormMain. Its constructor kills the process when there are no
 * arguments, then blocks until no process with that name remains, then starts a foreground worker
 * running installUpdate. installUpdate works from the unpacked update folder: it deletes listed
 * files inside the app folder, copies new files over old ones, runs numbered SQL scripts against
 * two databases, and finally deletes the update folder. executeOperation blocks closing the form
 * while the worker runs; after a failure, the labels show the error and the form can be closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;

namespace updater
{
    static class Program
    {
        /// <summary>
        /// Set in Main before FormMain is constructed, because the constructor reads args[0].
        /// </summary>
        public static String[] args;

        [STAThread]
        static void Main(String[] args)
        {
            Program.args = args;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }

    public class FormMain : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;

        volatile bool executeOperation;

        public FormMain()
        {
            InitializeComponent();

            if (Program.args.Length == 0)
            {
                Process.GetCurrentProcess().Kill();
            }

            // This runs in the constructor, before Application.Run shows the form, so nothing is
            // visible while waiting.
            waitForClose();

            // Set before the thread starts, so any attempt to close the form is refused from the
            // start.
            this.executeOperation = true;
            var thread = UpdateCore.CreateThread(
                "update_install",
                () =>
                {
                    try
                    {
                        this.installUpdate();
                        MessageBox.Show("Обновление успешно установлено.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Killing the process ends it right away, even though the worker is a
                        // foreground thread and the form is still open.
                        Process.GetCurrentProcess().Kill();
                    }
                    catch (Exception ex)
                    {
                        UpdateCore.Invoke(this.label1, () => { this.label1.Text = "Ошибка обновления:"; });
                        UpdateCore.Invoke(this.label2, () => { this.label2.Text = ex.Message; });
                    }

                    this.executeOperation = false;
                });
            // Overrides CreateThread's background default, so the process stays alive until the
            // worker finishes.
            thread.IsBackground = false;
            thread.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(182, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Установка обновления...";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label2.AutoEllipsis = true;
            this.label2.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(301, 132);
            this.label2.TabIndex = 1;
            this.label2.Text = "! НЕ ВЫКЛЮЧАЙТЕ КОМПЬЮТЕР !";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(325, 176);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(341, 113);
            this.Name = "FormMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Обновление ObmeVio";
            this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = this.executeOperation;
        }


        private void waitForClose()
        {
            // GetProcessesByName matches names without the ".exe" extension; for example, passing
            // "app" waits for app.exe. It polls every 200 ms and has no timeout.
            var exeName = Program.args[0];

            while (true)
            {
                var procs = Process.GetProcessesByName(exeName);
                if (procs.Length <= 0)
                {
                    break;
                }

                Thread.Sleep(200);
            }
        }


        private void installUpdate()
        {
            String unpackFilesDir = Path.Combine(UpdateCore.path_unpackUpdateFolder, "files" + Path.DirectorySeparatorChar);
            String unpackDeleteFilesFile = Path.Combine(UpdateCore.path_unpackUpdateFolder, "deleteList.txt");
            String unpackScriptsDir = Path.Combine(UpdateCore.path_unpackUpdateFolder, "scripts" + Path.DirectorySeparatorChar);

            if (File.Exists(unpackDeleteFilesFile))
            {
                var deleteFiles = File.ReadAllLines(unpackDeleteFilesFile);

                foreach (var item in deleteFiles)
                {
                    // Entries that resolve outside the current directory, such as "..\x.dll" or an
                    // absolute path elsewhere, are skipped; the remaining relative entries are
                    // deleted against the current directory.
                    if (!isInsideAppFolder(item))
                        continue;

                    UpdateCore.DeleteFile(item);
                }
            }

            if (Directory.Exists(unpackFilesDir))
            {
                var files = Directory.GetFiles(unpackFilesDir, "*", SearchOption.AllDirectories);
                foreach (var srcPath in files)
                {
                    var dstPath = srcPath.Remove(0, unpackFilesDir.Length);

                    var dstExeName = Path.GetFullPath(dstPath);
                    // The Firebird client DLL matches only at the app root, because the relative
                    // path is compared exactly. The running updater executable is matched by full
                    // path, so neither file is replaced.
                    var isFbDll = String.Equals("FirebirdSql.Data.FirebirdClient.dll", dstPath, StringComparison.OrdinalIgnoreCase);
                    var isExe = String.Equals(Application.ExecutablePath, dstExeName, StringComparison.OrdinalIgnoreCase);

                    // Copies rather than moves, so the sources stay in the unpack folder until
                    // ClearDirectory removes it.
                    if (!isExe && !isFbDll)
                        UpdateCore.ReplaceFile(srcPath, dstPath);
                }
            }

            var scriptsDict = new Dictionary<Int64, String>();
            // Stays at -1 when there are no numbered scripts, so the database loop runs zero
            // times.
            var maxScriptVersion = -1;

            if (Directory.Exists(unpackScriptsDir))
            {
                var files = Directory.GetFiles(unpackScriptsDir, "*", SearchOption.AllDirectories);
                foreach (var item in files)
                {
                    var filename = Path.GetFileNameWithoutExtension(item);
                    // Only file names that parse as Int32 count, for example "15.sql" gives 15.
                    // Two files with the same number in different subfolders make Dictionary.Add
                    // throw.
                    if (Int32.TryParse(filename, out var scriptVersion))
                    {
                        scriptsDict.Add(scriptVersion, item);
                        maxScriptVersion = Math.Max(maxScriptVersion, scriptVersion);
                    }
                }
            }

            // The same scripts are applied to the main database and then to the clear one. An
            // exception from the first skips the second and the cleanup.
            this.installUpdate_updateDB(DBFactory.OpenDB(), scriptsDict, maxScriptVersion);
            this.installUpdate_updateDB(DBFactory.OpenClearDB(), scriptsDict, maxScriptVersion);

            // Runs only after both databases succeed. It removes the whole update folder,
            // including the unpacked files.
            UpdateCore.ClearDirectory(UpdateCore.path_updateFolder, false);
        }

        private static bool isInsideAppFolder(String path)
        {
            if (String.IsNullOrWhiteSpace(path))
                return false;

            String fullPath;
            try
            {
                fullPath = Path.GetFullPath(path);
            }
            catch (Exception)
            {
                return false;
            }

            // A trailing separator is appended so that, for example, "C:\app2\x" is not counted as
            // inside "C:\app".
            var baseDir = Path.GetFullPath(Directory.GetCurrentDirectory());
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;

            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Brings one database from its stored script number up to maxScriptVersion. Each script
        /// runs in its own transaction together with the number update, so a failure leaves the
        /// database at the last committed script. Example: stored 12, files 13 and 15 present: 13
        /// and 15 run, 14 is skipped, and the stored number ends at 15. Errors are shown here and
        /// then rethrown, so the caller stops.
        /// </summary>
        private void installUpdate_updateDB(FbConnection connection, Dictionary<Int64, String> dict, Int64 maxScriptVersion)
        {
            if (connection == null)
            {
                throw new Exception("Проблемы при обнаружении БД.");
            }

            connection.Open();
            var cmd = connection.CreateCommand();
            cmd.CommandText = "SELECT \"UPDATEINFO_SCRIPTNUMBER\" FROM \"UPDATEINFO\"";
            // ExecuteScalar returns null when the table has no rows, which Convert turns into 0,
            // so every script from 1 upward would run.
            var dbScriptVersion = Convert.ToInt32(cmd.ExecuteScalar());
            cmd.Dispose();

            var scriptNumber = -1;
            FbTransaction transaction = null;
            try
            {
                for (var i = dbScriptVersion + 1; i <= maxScriptVersion; i++)
                {
                    if (!dict.ContainsKey(i))
                        continue;

                    transaction = connection.BeginTransaction();
                    scriptNumber = i;

                    var text = File.ReadAllText(dict[i], Encoding.UTF8);
                    // A file containing this text anywhere, in any case, is sent as a single
                    // command instead of being split into statements by FbScript. Such a file must
                    // therefore hold exactly one statement.
                    if (text.ToUpper().Contains("EXECUTE BLOCK"))
                    {
                        cmd = connection.CreateCommand();
                        cmd.Transaction = transaction;
                        cmd.CommandText = text;

                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    else
                    {
                        var script = new FbScript(text);
                        script.Parse();
                        foreach (var sqlCommand in script.Results)
                        {
                            cmd = connection.CreateCommand();
                            cmd.Transaction = transaction;
                            cmd.CommandText = sqlCommand.Text;

                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }


                    // The new number is written in the same transaction as the script, so both
                    // commit together or neither does.
                    cmd = connection.CreateCommand();
                    cmd.Transaction = transaction;
                    cmd.CommandText = "UPDATE \"UPDATEINFO\" SET \"UPDATEINFO_SCRIPTNUMBER\"=@number";
                    cmd.Parameters.AddWithValue("@number", i);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    transaction.Commit();
                    // Cleared after commit so that the catch block does not try to roll back a
                    // transaction that is already finished.
                    transaction = null;
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }

                var msg = "При обновлении БД произошла ошибка:\r\n";
                if (scriptNumber != -1)
                {
                    msg += $"Скрипт №{scriptNumber}\r\n";
                }
                msg += ex.Message;
                MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The connection is disposed before rethrowing; a bare throw keeps the original
                // stack trace for the worker thread's handler.
                connection.Dispose();
                throw;
            }

            connection.Dispose();
        }
    }
}
