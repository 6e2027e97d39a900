using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ExampleAppWebPars;
using Xunit;

namespace Tests.ExampleAppWebPars
{
    // J13: ExampleAppWebPars.exe runs its step list (WebIns.SetVal) in headless Chromium against the
    // stand-in site stubs/WebParsSite, which a local python3 http.server serves on 127.0.0.1.
    public class WebInsTests
    {
        [Fact]
        public void StepListRunsToItsEndAgainstStandInSite()
        {
            string log = RunExeAgainst(SiteDir());
            Assert.Equal(8, log.Split('\n').Count(l => l.Trim() == "good"));
            Assert.EndsWith("ItemText:Поставляется через УО; ItemValue:; ItemNum:0;AllowOneStapBreak:False; ItemAction:Click; ItemParemetr:; ItemState:0; ItemTimer:0; EnabledStapBreak:False; EnabledStapCount:0; EnabledStapName:;\ngood", log.Replace("\r", "").TrimEnd());
        }

        [Fact]
        public void StepWhoseElementNeverShowsEndsTheRunAfterHundredErrors()
        {
            // A copy of the site whose "Поставщики услуг" link is named otherwise: that step fails until the 100-error limit.
            string site = Path.Combine(Path.GetTempPath(), "webparssite-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(site);
            foreach (var f in Directory.GetFiles(SiteDir())) File.WriteAllText(Path.Combine(site, Path.GetFileName(f)), File.ReadAllText(f).Replace("Поставщики услуг", "Поставщики"));
            string log = RunExeAgainst(site);
            Assert.Equal(6, log.Split('\n').Count(l => l.Trim() == "good"));
            Assert.EndsWith("100 errore. break stream", log.TrimEnd());
        }

        [Fact]
        public void FailedActionIsNotGoodAndAllowOneStapBreakGoesOnToTheNextStep()
        {
            // Typing into the login button fails: the step is tried TryCount times, logged as no success, and the run goes
            // on with the next step.
            var log = RunStepsAgainst(SiteDir(), new WebIns.ItemStep { ItemClass = "x-btn-button", ItemParemetr = "value", ItemValue = "x", AllowOneStapBreak = true, TryCount = 2 },
                new WebIns.ItemStep { ItemName = "identity", ItemParemetr = "value", ItemValue = "user@mail.example" },
                new WebIns.ItemStep { ItemName = "credential", ItemParemetr = "value", ItemValue = "secret" });
            Assert.Equal(2, log.Count(l => l.StartsWith("1: ")));
            // The steps logged good, each by the line before its "good".
            var good = log.Where((l, i) => i + 1 < log.Length && log[i + 1] == "good").ToList();
            Assert.Equal(2, good.Count);
            Assert.Contains("ItemName:identity;", good[0]);
            Assert.Contains("ItemName:credential;", good[1]);
        }

        [Fact]
        public void TextSearchWithAParentFindsTheTextInsideTheParent()
        {
            // An "Открыть" outside the row comes first on the page; only the row's own one names the field "opened".
            string site = Path.Combine(Path.GetTempPath(), "webparssite-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(site);
            File.WriteAllText(Path.Combine(site, "index.html"), "<html><head><meta charset=\"utf-8\"></head><body><a href=\"#\">Открыть</a><table><tr class=\"x-grid-data-row\">" +
                "<td>5003000003</td><td><a href=\"#\" onclick=\"document.getElementById('f').name='opened'\">Открыть</a></td></tr></table><input id=\"f\"></body></html>");
            var log = RunStepsAgainst(site, new WebIns.ItemStep { ParentItem = new WebIns.ItemStep { ItemClass = "x-grid-data-row", ItemText = "5003000003" }, ItemText = "Открыть", ItemAction = "Click" },
                new WebIns.ItemStep { ItemName = "opened", ItemParemetr = "value", ItemValue = "x", AllowOneStapBreak = true, TryCount = 2 });
            Assert.Contains(log.Where((l, i) => i + 1 < log.Length && log[i + 1] == "good"), l => l.Contains("ItemName:opened;"));
        }

        [Fact]
        public void UnknownBrowserIsRefused()
        {
            var ex = Assert.Throws<InvalidOperationException>(() => new WebIns((Browser)99, "http://127.0.0.1/"));
            Assert.Equal("Данный браузер не поддерживается", ex.Message);
        }

        private static string SiteDir([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", "..", "stubs", "WebParsSite"));
        }

        // Runs steps in this process, its browser and site (siteDir served on 18097) from the tests' App.config;
        // returns its WebLogs file's lines.
        private static string[] RunStepsAgainst(string siteDir, params WebIns.ItemStep[] steps)
        {
            string dir = Path.Combine(Path.GetTempPath(), "webins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldDirectory = Environment.CurrentDirectory;
            var oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server 18097 --bind 127.0.0.1 --directory \"{siteDir}\"") { UseShellExecute = false }))
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);
                    Environment.CurrentDirectory = dir;
                    // The log is named after the date: the program's culture.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
                    var web = new WebIns(Browser.Chrome, "http://127.0.0.1/");
                    try
                    {
                        web.ExecRules(steps.ToList());
                    }
                    finally
                    {
                        web.Dispose();
                    }
                }
                finally
                {
                    Environment.CurrentDirectory = oldDirectory;
                    System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
                    server.Kill();
                }
            }
            return File.ReadAllLines(Directory.GetFiles(Path.Combine(dir, "WebLogs")).Single());
        }

        // Serves siteDir on 127.0.0.1 (python3 http.server) while a copy of the program, its config pointed there,
        // runs in a fresh folder; returns its WebLogs file.
        private static string RunExeAgainst(string siteDir)
        {
            int port = AppDir.FreePort();
            using (var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{siteDir}\"") { UseShellExecute = false }))
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);
                    return RunExe($"http://127.0.0.1:{port}/");
                }
                finally
                {
                    server.Kill();
                }
            }
        }

        // Runs a copy of the program, its config pointed at siteUrl, in a fresh folder; returns its WebLogs file.
        private static string RunExe(string siteUrl)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(WebIns).Assembly.CodeBase).LocalPath);
            string dir = Path.Combine(Path.GetTempPath(), "webpars-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var name in new[] { "ExampleAppWebPars.exe", "WebDriver.dll", "WebDriver.Support.dll" })
            {
                File.Copy(Path.Combine(bin, name), Path.Combine(dir, name));
            }
            string config = File.ReadAllText(Path.Combine(bin, "ExampleAppWebPars.exe.config"));
            config = System.Text.RegularExpressions.Regex.Replace(config, "key=\"SiteUrl\" value=\"[^\"]*\"", $"key=\"SiteUrl\" value=\"{siteUrl}\"");
            File.WriteAllText(Path.Combine(dir, "ExampleAppWebPars.exe.config"), config);

            var psi = new ProcessStartInfo("xvfb-run", "-a mono ExampleAppWebPars.exe") { UseShellExecute = false, WorkingDirectory = dir };
            psi.EnvironmentVariables["LANG"] = "ru_RU.UTF-8";
            using (var p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(300000), "ExampleAppWebPars.exe did not end");
                Assert.Equal(0, p.ExitCode);
            }
            return File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "WebLogs")).Single());
        }
    }
}
