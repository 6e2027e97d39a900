/*
 * Drives updater.exe end to end from a temporary app folder. The constructor lays out Fb/Db,
 * Fb/Client and update/unpack with files/Res and scripts. It copies the updater and its client
 * assemblies beside it and links the system libfbclient.so.2 as fbclient.dll. Each test creates
 * Firebird databases through isql-fb with an UPDATEINFO row holding a starting script number, and
 * writes files and numbered scripts into unpack. It then starts the updater under xvfb-run, waits
 * for a visible result, ends the process with Stop, and reads files and databases back through
 * Isql and ScriptNumber.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests.Updater
{
    // J11: updater.exe installs an unpacked update (update/unpack: deleteList.txt, files/, scripts/N.sql)
    // into its folder and brings Fb/Db/JKH.FDB and JKH_CLEAR.FDB up to the newest script, through an
    // embedded Firebird (Debian's libfbclient.so.2 as Fb/Client/fbclient.dll). Runs under Xvfb, MONO_IOMAP=all.
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// root sits one level above app, so the deletion list can aim outside the app folder at
        /// root/outside.txt, and the pid file stays outside app.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "j11-" + Guid.NewGuid().ToString("N"));
        readonly string app;
        readonly string unpack;

        public UpdaterTests()
        {
            app = Path.Combine(root, "app");
            unpack = Path.Combine(app, "update", "unpack");
            // CreateDirectory also creates missing parents, so app and Fb come into being here.
            Directory.CreateDirectory(Path.Combine(app, "Fb", "Db"));
            Directory.CreateDirectory(Path.Combine(app, "Fb", "Client"));
            Directory.CreateDirectory(Path.Combine(unpack, "files", "Res"));
            Directory.CreateDirectory(Path.Combine(unpack, "scripts"));

            var bin = AppDomain.CurrentDomain.BaseDirectory;
            // These assemblies go beside updater.exe because it is started with app as its working
            // directory.
            foreach (var name in new[] { "updater.exe", "FirebirdSql.Data.FirebirdClient.dll", "System.Runtime.CompilerServices.Unsafe.dll", "System.Threading.Tasks.Extensions.dll" })
                File.Copy(Path.Combine(bin, name), Path.Combine(app, name));

            var lib = new[] { "/usr/lib" }.Concat(Directory.GetDirectories("/usr/lib", "*-linux-gnu"))
                .Select(d => Path.Combine(d, "libfbclient.so.2")).First(File.Exists);
            Run("ln", $"-s {lib} {Path.Combine(app, "Fb", "Client", "fbclient.dll")}", app);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Standard input is always closed, so a tool that reads a script from it sees end of input
        /// after the text. The result is stdout followed by stderr, and there is no time limit.
        /// </summary>
        static string Run(string file, string args, string dir, string input = null)
        {
            var psi = new ProcessStartInfo(file, args)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using (var p = Process.Start(psi))
            {
                if (input != null)
                    p.StandardInput.Write(input);
                p.StandardInput.Close();
                var output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        string Db(string name) => Path.Combine(app, "Fb", "Db", name);

        /// <summary>
        /// SET LIST ON prints each column as a name followed by its value. ScriptNumber's regex and
        /// the COUNT assertion rely on that shape. With -ch UTF8, Cyrillic values come back as
        /// UTF-8, which Run decodes.
        /// </summary>
        static string Isql(string db, string sql) =>
            Run("isql-fb", $"-q -u SYSDBA -ch UTF8 {db}", "/", "SET LIST ON;\n" + sql + "\n");

        void CreateDb(string name, int scriptNumber)
        {
            // No database argument is given, so CREATE DATABASE from standard input makes the
            // file. The single UPDATEINFO row is the number that the tests expect the updater to
            // compare script file names against.
            Run("isql-fb", "-q", "/",
                $"CREATE DATABASE '{Db(name)}' USER 'SYSDBA' PASSWORD 'masterkey' DEFAULT CHARACTER SET WIN1251;\n" +
                "CREATE TABLE \"UPDATEINFO\" (\"UPDATEINFO_SCRIPTNUMBER\" INTEGER);\n" +
                $"INSERT INTO \"UPDATEINFO\" VALUES ({scriptNumber});\nCOMMIT;\n");
        }

        /// <summary>
        /// Takes the digits that follow the column name. If there is no match, the group is an
        /// empty string and int.Parse throws FormatException.
        /// </summary>
        int ScriptNumber(string name) =>
            int.Parse(Regex.Match(Isql(Db(name), "SELECT \"UPDATEINFO_SCRIPTNUMBER\" FROM \"UPDATEINFO\";"), @"UPDATEINFO_SCRIPTNUMBER\s+(\d+)").Groups[1].Value);

        /// <summary>
        /// The file is named by number alone, for example 3.sql, in UTF-8.
        /// </summary>
        void Script(int number, string text) =>
            File.WriteAllText(Path.Combine(unpack, "scripts", number + ".sql"), text, Encoding.UTF8);

        // Starts "mono updater.exe args" under xvfb-run; the returned id is the mono process itself.
        int StartUpdater(string args)
        {
            var pidFile = Path.Combine(root, "updater.pid");
            // The shell writes its own pid through $$, and exec then replaces the shell with mono
            // under that same pid. -a lets xvfb-run pick a free display number.
            var psi = new ProcessStartInfo("xvfb-run", $"-a sh -c 'echo $$ > {pidFile}; exec mono updater.exe {args}'")
            {
                WorkingDirectory = app,
                UseShellExecute = false,
            };
            // MONO_IOMAP=all makes mono resolve file paths regardless of case and of backslash
            // separators on Linux.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process.Start(psi);
            // The file can exist before echo has written to it, so the wait also requires
            // non-empty text, for up to 30 seconds.
            Assert.True(WaitFor(() => File.Exists(pidFile) && File.ReadAllText(pidFile).Trim().Length > 0, 30));
            return int.Parse(File.ReadAllText(pidFile).Trim());
        }

        // The updater ends on its closing message box only when the user confirms it.
        static void Stop(int pid)
        {
            try
            {
                using (var p = Process.GetProcessById(pid))
                {
                    p.Kill();
                    p.WaitForExit(10000);
                }
            }
            catch (ArgumentException)
            {
            }
            catch (InvalidOperationException)
            {
                // it ended on its own between the lookup and Kill
            }
            Thread.Sleep(500);
        }

        /// <summary>
        /// Polls every 200 ms until the deadline, then checks once more so that a condition which
        /// turns true just at the end still counts. A 90-second wait makes about 450 checks.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Thread.Sleep(200);
            }
            return condition();
        }

        [Fact]
        public void InstallUpdate_AfterCallerExits_DeletesCopiesAndRunsNewerScripts()
        {
            // Both databases start at 1, so scripts 2, 3 and 5 are newer and script 1 is not.
            CreateDb("JKH.FDB", 1);
            CreateDb("JKH_CLEAR.FDB", 1);
            File.WriteAllText(Path.Combine(app, "old.txt"), "old");
            File.WriteAllText(Path.Combine(app, "keep.txt"), "keep");
            File.WriteAllText(Path.Combine(root, "outside.txt"), "outside");
            // The list holds a file to delete, an empty line, and a path that climbs out of app.
            // The asserts below expect only old.txt to go.
            File.WriteAllLines(Path.Combine(unpack, "deleteList.txt"), new[] { "old.txt", "", "../outside.txt" });
            File.WriteAllText(Path.Combine(unpack, "files", "new.txt"), "new");
            File.WriteAllText(Path.Combine(unpack, "files", "Res", "res.txt"), "res");
            Script(1, "CREATE TABLE T1 (ID INTEGER);");
            Script(2, "CREATE TABLE T2 (ID INTEGER, NAME VARCHAR(20));");
            // Script 3 opens with a comment line and holds two statements. The Cyrillic value
            // travels from a UTF-8 file into a WIN1251 database.
            Script(3, "-- rows\nINSERT INTO T2 (ID, NAME) VALUES (3, 'три');\nINSERT INTO T2 (ID) VALUES (33);\n");
            // No script 4 exists, and this EXECUTE BLOCK has no terminator; the final number is
            // still expected to be 5.
            Script(5, "EXECUTE BLOCK AS BEGIN INSERT INTO T2 (ID) VALUES (5); END");

            // The main program (ObmeVio's Downloader) passes its own process name and is still running.
            // Mono names every managed process "mono", so the caller here is a native one: a copy of sleep.
            File.Copy("/bin/sleep", Path.Combine(root, "J11Caller"));
            Run("chmod", "+x J11Caller", root);
            var caller = Process.Start(new ProcessStartInfo(Path.Combine(root, "J11Caller"), "120") { UseShellExecute = false });
            var pid = 0;
            try
            {
                pid = StartUpdater("J11Caller");
                // With the caller still alive after 3 seconds, nothing may be installed yet.
                Thread.Sleep(3000);
                Assert.False(File.Exists(Path.Combine(app, "new.txt")));

                // Ending the caller lets the updater continue, and the removal of the update
                // folder marks the end of the install.
                caller.Kill();
                Assert.True(WaitFor(() => !Directory.Exists(Path.Combine(app, "update")), 90));
            }
            finally
            {
                // The finally block ends the caller and the updater even when an assertion failed,
                // so neither outlives the test or holds the folder that Dispose deletes.
                if (!caller.HasExited)
                    caller.Kill();
                Stop(pid);
            }

            Assert.False(File.Exists(Path.Combine(app, "old.txt")));
            Assert.True(File.Exists(Path.Combine(app, "keep.txt")));
            Assert.True(File.Exists(Path.Combine(root, "outside.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(app, "new.txt")));
            Assert.Equal("res", File.ReadAllText(Path.Combine(app, "Res", "res.txt")));
            foreach (var db in new[] { "JKH.FDB", "JKH_CLEAR.FDB" })
            {
                // 5 is the highest script number present. T1 is still unknown because script 1 is
                // not newer than the stored 1.
                Assert.Equal(5, ScriptNumber(db));
                var rows = Isql(Db(db), "SELECT LIST(ID || ':' || COALESCE(NAME, '-')) AS R FROM T2;");
                // LIST joins the rows with commas in the order scripts 3 and 5 inserted them, with
                // NULL names shown as "-": 3:три, 33:-, 5:-.
                Assert.Contains("3:три,33:-,5:-", rows);
                Assert.Contains("Table unknown", Isql(Db(db), "SELECT * FROM T1;"));
            }
        }

        [Fact]
        public void NoScriptsNewerThanUpdateInfo_DatabasesUnchanged()
        {
            // Starting at 5, scripts 4 and 5 are not newer, so no schema changes. The file copy is
            // still expected to happen.
            CreateDb("JKH.FDB", 5);
            CreateDb("JKH_CLEAR.FDB", 5);
            File.WriteAllText(Path.Combine(unpack, "files", "new.txt"), "new");
            Script(4, "CREATE TABLE T4 (ID INTEGER);");
            Script(5, "CREATE TABLE T5 (ID INTEGER);");

            // No process has this name, so the updater has no caller to wait for.
            var pid = StartUpdater("J11NoSuchCaller");
            try
            {
                Assert.True(WaitFor(() => !Directory.Exists(Path.Combine(app, "update")), 90));
            }
            finally
            {
                Stop(pid);
            }

            Assert.True(File.Exists(Path.Combine(app, "new.txt")));
            foreach (var db in new[] { "JKH.FDB", "JKH_CLEAR.FDB" })
            {
                Assert.Equal(5, ScriptNumber(db));
                Assert.Contains("Table unknown", Isql(Db(db), "SELECT * FROM T5;"));
            }
        }

        [Fact]
        public void FailingScript_IsRolledBackAndNumberStaysAtLastGoodScript()
        {
            CreateDb("JKH.FDB", 1);
            CreateDb("JKH_CLEAR.FDB", 1);
            File.WriteAllText(Path.Combine(unpack, "files", "new.txt"), "new");
            Script(2, "CREATE TABLE T2 (ID INTEGER);");
            // The second statement fails, and the first insert of the same script must be undone
            // with it.
            Script(3, "INSERT INTO T2 (ID) VALUES (3);\nINSERT INTO NO_SUCH_TABLE (ID) VALUES (3);\n");
            Script(4, "INSERT INTO T2 (ID) VALUES (4);");

            var pid = StartUpdater("J11NoSuchCaller");
            try
            {
                // The error is shown in a message box that waits for the user; the update folder stays.
                Assert.True(WaitFor(() => File.Exists(Path.Combine(app, "new.txt")), 90));
                // The files appear before the scripts run, so this extra pause lets the updater
                // reach the failing script before the folder check.
                Thread.Sleep(8000);
                Assert.True(Directory.Exists(Path.Combine(app, "update")));
            }
            finally
            {
                Stop(pid);
            }

            // Script 2 stays committed and becomes the stored number. A count of 0 shows that
            // script 3's first insert was rolled back and script 4 added nothing. Only JKH.FDB is
            // checked.
            Assert.Equal(2, ScriptNumber("JKH.FDB"));
            // The match includes isql's list padding after the COUNT column name, so a different
            // column width would break it.
            Assert.Contains("COUNT                           0", Isql(Db("JKH.FDB"), "SELECT COUNT(*) FROM T2;"));
        }

        [Fact]
        public void NoCallerName_EndsWithoutInstalling()
        {
            CreateDb("JKH.FDB", 1);
            CreateDb("JKH_CLEAR.FDB", 1);
            File.WriteAllText(Path.Combine(unpack, "files", "new.txt"), "new");

            // With empty arguments the updater is expected to end by itself, leaving the unpacked
            // update in place.
            var pid = StartUpdater("");
            // The process counts as ended once no running process carries its id, checked for up
            // to 60 seconds.
            var ended = WaitFor(() => Process.GetProcesses().All(p => p.Id != pid), 60);
            // Stop runs before the asserts so that a still-running updater is killed even when the
            // wait timed out.
            Stop(pid);

            Assert.True(ended);
            Assert.False(File.Exists(Path.Combine(app, "new.txt")));
            Assert.True(Directory.Exists(unpack));
        }
    }
}
