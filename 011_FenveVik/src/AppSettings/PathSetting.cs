/*
 * Holds the working folders, each built by joining the application base directory with folder
 * names from the application context. AppSetting.Definition creates each folder while the
 * constructor runs, so every new instance, including one built by JSON deserialization, touches
 * the disk.
 */
namespace FenveVik.AppSettings
{
    public class PathSetting
    {
        public string ImportPath { get; set; }

        public string ExportPath { get; set; }

        public string LogPath { get; set; }

        public string DbPath { get; set; }

        public string DbClientLibPath { get; set; }

        public string DbCachePath { get; set; }

        public string FilesPath { get; set; }


        public PathSetting()
        {
            var context = AppContextHelper.Context;

            ImportPath     = AppSetting.Definition(context.AppPath, context._dirExcel, context._dirImport);
            ExportPath     = AppSetting.Definition(context.AppPath, context._dirExcel, context._dirExport);
            LogPath        = AppSetting.Definition(context.AppPath, context._dirLog);
            DbPath         = AppSetting.Definition(context.AppPath, context._dirDB);
            DbClientLibPath= AppSetting.Definition(context.AppPath, context._dirDbClientLib);
            DbCachePath    = AppSetting.Definition(context.AppPath, context._dirDbCache);
            FilesPath      = AppSetting.Definition(context.AppPath, context._dirFiles);


        }

        /// <summary>
        /// Only FilesPath can be redirected here; the given folder is created if absent and stored
        /// as given, not joined to the base directory.
        /// </summary>
        public void Edit(string filesPath)
        {
            FilesPath = AppSetting.Definition(filesPath);
        }
    }
}
