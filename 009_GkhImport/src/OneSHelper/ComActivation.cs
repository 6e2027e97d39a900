using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GkhImport.OneSHelper
{
    /// <summary>
    /// Creating and releasing the 1C COM servers. Where the runtime has no COM activation (Mono), a
    /// ProgID names a class of the program's assemblies (beside the program) that carries that
    /// [ProgId] or full name, such as the 1C stand-in.
    /// </summary>
    public static class ComActivation
    {
        public static Type GetTypeFromProgID(string progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId);
            }
            catch (Exception ex) when (ex is NotImplementedException || ex is PlatformNotSupportedException)
            {
            }
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try { AssemblyName.GetAssemblyName(file); Assembly.LoadFrom(file); }
                catch (BadImageFormatException) { }
                catch (FileLoadException) { }
                catch (FileNotFoundException) { } // a listed name that MONO_IOMAP maps elsewhere, such as the link Fb\Client\\fbembed.dll
            }
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetExportedTypes(); } catch (Exception) { return Type.EmptyTypes; } })
                .FirstOrDefault(t => t.FullName == progId || t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(p => p.Value == progId));
        }

        /// <summary>
        /// Releases a COM object; other objects are left to the garbage collector.
        /// </summary>
        public static void Release(object comObject)
        {
            if (comObject != null && Marshal.IsComObject(comObject)) Marshal.FinalReleaseComObject(comObject);
        }
    }
}
