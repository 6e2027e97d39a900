/*
 * Process-wide static slots for the app context, license object and version string, replaceable by
 * any code.
 */
using System;

namespace FenveVik.AppSettings
{
    public static class AppContextHelper
    {       
        public static AppContext Context { get; set; } = new AppContext();

        public static AppLicense License { get; set; } = new AppLicense();         

        public static string AppVersion { get; set; } = "";
    }
}
