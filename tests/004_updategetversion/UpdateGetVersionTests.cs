/*
 * Runs the update_getversion.exe probe under mono in a fresh temporary folder and checks its exit
 * code. The constructor copies the probe there from the test output directory, and Dispose deletes
 * the whole folder. A test can first compile an ObmeVio.exe into that folder with CodeDom.
 * RunProbe stores the probe's error output in the stderr field, so that field is meaningful only
 * after a call to RunProbe.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace Tests.UpdateGetVersion
{
    // J12: update_getversion.exe is run in a folder beside ObmeVio.exe and answers by its exit code.
    public class UpdateGetVersionTests : IDisposable
    {
        /// <summary>
        /// Format "N" gives 32 hex digits with no dashes. xUnit builds one instance per test, so
        /// each test gets its own folder and parallel tests do not share files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "j12-" + Guid.NewGuid().ToString("N"));
        string stderr;

        public UpdateGetVersionTests()
        {
            Directory.CreateDirectory(dir);
            var probe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update_getversion.exe");
            File.Copy(probe, Path.Combine(dir, "update_getversion.exe"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // Builds an ObmeVio.exe in the test folder from the given source.
        void BuildObmeVio(string source)
        {
            // GenerateExecutable needs a Main in the source. The output lands beside the copied
            // probe under the exact name the probe looks for.
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "ObmeVio.exe") };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(result.Errors.HasErrors);
        }

        /// <summary>
        /// A null folder means the class's own test folder.
        /// </summary>
        int RunProbe(string folder = null)
        {
            var psi = new ProcessStartInfo("mono", "update_getversion.exe")
            {
                WorkingDirectory = folder ?? dir,
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            using (var p = Process.Start(psi))
            {
                // Standard error is read to its end before waiting, so this call blocks until the
                // probe closes that stream.
                stderr = p.StandardError.ReadToEnd();
                // The probe gets 60 seconds; a hung probe fails this assertion instead of stalling
                // the run.
                Assert.True(p.WaitForExit(60000));
                return p.ExitCode;
            }
        }

        [Fact]
        public void BesideBuiltObmeVio_ExitCode2()
        {
            using (var app = new AppDir())
            {
                File.Copy(Path.Combine(dir, "update_getversion.exe"), Path.Combine(app.Path, "update_getversion.exe"));

                // The probe runs with app.Path as its working directory.
                Assert.Equal(2, RunProbe(app.Path));
            }
        }

        [Fact]
        public void ProgramWithoutLicenseHelper_ExitCode1()
        {
            // Main is empty and no other type exists, so the probe finds a program but none of the
            // helper it looks for.
            BuildObmeVio("namespace ObmeVio { static class Program { static void Main() { } } }");

            Assert.Equal(1, RunProbe());
        }

        [Fact]
        public void MissingProgram_ExitCode1()
        {
            // Assembly.LoadFile throws; under Mono the unhandled exception ends the probe with 1.
            Assert.Equal(1, RunProbe());
            Assert.Contains("ObmeVio.exe", stderr);
        }
    }
}
