/*
 * Starts the real program under Mono twice in one fresh folder. After the first start, the
 * database file, a system log naming the version and the settings file must exist. A row inserted
 * between the starts must still be there after the second start, which shows the database was
 * kept. StartUntilWindowShows polls the X window tree for the main window's title and kills the
 * process in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>J1: ObmeVio.exe started as its users start it (mono, MONO_IOMAP=all, under the Xvfb display of the run).</summary>
    public class FirstStartTests
    {
        [Fact]
        public void FirstStartCopiesTemplateAndLogs_SecondStartKeepsDatabase()
        {
            using (var app = new AppDir())
            {
                StartUntilWindowShows(app);
                Assert.True(File.Exists(app.DbFile));
                var log = Directory.GetFiles(Path.Combine(app.Path, "Logs"), "*sys log.txt").Single();
                Assert.Contains("Версия программы: 1.0.8.5", File.ReadAllText(log));
                Assert.True(File.Exists(Path.Combine(app.Path, "Setting_App.json")));

                // Marker row that is counted again after the restart.
                app.Scalar("INSERT INTO LICENSE (LICENSE_CERTINN) VALUES ('kept')");
                StartUntilWindowShows(app);
                Assert.Equal(1, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM LICENSE WHERE LICENSE_CERTINN = 'kept'")));
            }
        }

        /// <summary>Starts the program, waits for its main window, checks that it did not fail, and closes it.</summary>
        internal static void StartUntilWindowShows(AppDir app)
        {
            var info = new ProcessStartInfo("mono", "ObmeVio.exe") { WorkingDirectory = app.Path, UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(info))
            {
                try
                {
                    var shown = false;
                    // At most 120 checks, half a second apart (about a minute), ending early once
                    // the title shows or the process exits.
                    for (var i = 0; i < 120 && !shown && !process.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        shown = AppDir.Run("xwininfo", "-root", "-tree").Contains("\"ObmeVio 1.0.8.5\"");
                    }
                    Assert.True(shown, "main window not shown");
                    // The presence of errrr.txt in the folder is taken as a failed start.
                    Assert.False(File.Exists(Path.Combine(app.Path, "errrr.txt")), "start failed");
                }
                finally
                {
                    // Runs even when an assert fails, and waits for the exit so the next start or
                    // the folder's removal follows a finished process.
                    if (!process.HasExited) process.Kill();
                    process.WaitForExit();
                }
            }
        }
    }
}
