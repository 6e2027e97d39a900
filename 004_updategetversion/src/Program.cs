/*
 * Loads ObmeVio.exe from the current directory by reflection and uses the exit code to report
 * whether any of its types has a name containing LicenseHelper.
 */
using System;
using System.IO;
using System.Reflection;

namespace update_getversion
{
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            var name = Path.GetFullPath(@"ObmeVio.exe");
            var asm = Assembly.LoadFile(name);
            var types = asm.GetTypes();
            var licenseHelper = Array.Find(types, x => x.Name.Contains("LicenseHelper"));

            // Exit code 1 means no match was found and 2 means one was.
            return licenseHelper == null ? 1 : 2;
        }
    }
}
