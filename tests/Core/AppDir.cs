using System;
using System.Diagnostics;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A copy of ObmeVio's build output in a temp folder (empty template, server.ini, path links), pointed at the
    /// local Firebird server.
    /// </summary>
    public sealed class AppDir : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static readonly string BuildDir = System.IO.Path.Combine(Root, "010_ObmeVio", "bin", "Debug", "net48");

        public string Path { get; }
        public string DbDir => System.IO.Path.Combine(Path, "Fb", "Db");
        public string DbFile => System.IO.Path.Combine(DbDir, "JKH.FDB");

        public AppDir()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obmevio-" + Guid.NewGuid().ToString("N"));
            Run("cp", "-a", BuildDir, Path);
            // Only what the build made: no database, settings or logs of an earlier run.
            File.Delete(DbFile);
            File.Delete(System.IO.Path.Combine(Path, "Setting_App.json"));
            File.Delete(System.IO.Path.Combine(Path, "errrr.txt"));
            if (Directory.Exists(System.IO.Path.Combine(Path, "Logs"))) Directory.Delete(System.IO.Path.Combine(Path, "Logs"), true);
            File.WriteAllText(System.IO.Path.Combine(Path, "server.ini"), "localhost\n" + DbDir + "\n");
        }

        /// <summary>
        /// The runner loads the assemblies from shadow copies: System.Data.SQLite's native part goes beside its copy,
        /// where Mono looks for it (as it lies beside the program's own).
        /// </summary>
        public static void PutSQLiteInteropBesideCopy()
        {
            string copy = System.IO.Path.GetDirectoryName(typeof(System.Data.SQLite.SQLiteConnection).Assembly.Location);
            if (!File.Exists(System.IO.Path.Combine(copy, "SQLite.Interop.dll")))
                File.Copy(System.IO.Path.Combine(BuildDir, "SQLite.Interop.dll"), System.IO.Path.Combine(copy, "SQLite.Interop.dll"));
        }

        /// <summary>Puts the empty template in place as the working database.</summary>
        public AppDir WithDatabase()
        {
            File.Copy(System.IO.Path.Combine(DbDir, "JKH_Clear.FDB"), DbFile);
            return this;
        }

        public string ConnectionString => new FbConnectionStringBuilder
        {
            DataSource = "localhost", Database = DbFile, UserID = "SYSDBA", Password = "masterkey", Charset = "WIN1251"
        }.ToString();

        public object Scalar(string sql)
        {
            using (var connection = new FbConnection(ConnectionString))
            using (var command = new FbCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on now, for a stand-in of the run.</summary>
        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string Run(string file, params string[] args)
        {
            var info = new ProcessStartInfo(file, string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(System.IO.Path.Combine(dir, "Directory.Build.props")))
                dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            // A test that works in this folder leaves it before the folder goes.
            if (Environment.CurrentDirectory.StartsWith(Path)) Environment.CurrentDirectory = Root;
            // The program's shared connection goes with the database it was opened on.
            FenveVik.Global.DBConnection?.Dispose();
            FenveVik.Global.DBConnection = null;
            FbConnection.ClearAllPools();
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
