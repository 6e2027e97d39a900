using System;
using FenveVik.Logging;

namespace GkhImport.ImportCore
{
    /// <summary>
    /// Log of the running import for code that has no form at hand: lines go to the connected
    /// form's log (ImportBase.OnLog), or straight to the LogSystem when no form is connected.
    /// </summary>
    public static class Logs
    {
        public static ImportBase ConnectedImportForm { get; set; }

        public static void WriteLog(string message, LogLevel level = LogLevel.Info)
        {
            var form = ConnectedImportForm;
            if (form != null) form.OnLog(message, level);
            else FenveVik.AppSettings.AppContextHelper.Context.LogSystem.Log(message, level, "", true);
        }

        /// <summary>
        /// With arguments the message is a format string.
        /// </summary>
        public static void WriteLogInfo(string message, params object[] args)
        {
            WriteLog(args != null && args.Length > 0 ? string.Format(message, args) : message, LogLevel.Info);
        }

        public static void WriteWarning(string message)
        {
            WriteLog(message, LogLevel.Warning);
        }

        public static void WriteError(Exception ex, string message)
        {
            WriteLog(ex == null ? message : message + ": " + ex.Message, LogLevel.Error);
        }
    }
}
