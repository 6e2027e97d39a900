/*
 * Holds the application base directory, a log system created with each instance, and the file and
 * folder names that PathSetting joins onto the base directory to build the working folders.
 */
using FenveVik.Logging;
using System;

namespace FenveVik.AppSettings
{
    public class AppContext
    {
        public string AppPath => AppDomain.CurrentDomain.BaseDirectory;

        public LogSystem LogSystem { get; } = new LogSystem();

        public string _nameSettingApp = "Setting_App.json";

        public string _nameDbCache = "JKH_HTTP_CACHE.FDB";

        public string _dirExcel = "Excel";

        public string _dirImport = "Загрузка";

        public string _dirExport = "Выгрузка на сайт";

        public string _dirLog = "Logs";

        /// <summary>
        /// The backslash makes this two folders deep on Windows, and the two client and cache paths
        /// below work the same way.
        /// </summary>
        public string _dirDB = @"Fb\Db";

        public string _dirFiles = "Файлы";

        public string _dirDbClientLib = @"Fb\Client";

        public string _dirDbCache = @"Fb\CacheDb";

        public string _dirGisExport = "ГИС ЖКХ";
    }
}
