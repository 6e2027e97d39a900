/*
 * Resolves the application's data locations relative to the current directory and turns a
 * FeedBackSetting into a list of existing file paths for the archive. The settings overload of
 * GetFile calls the path overload once per enabled source; that overload picks one file per folder
 * and returns null, with a log entry, when nothing usable is found, and those nulls are then
 * filtered out.
 */
namespace SoltaBex
{
    using FenveVik.AppSettings;
    using FenveVik.Logging;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public static class GlobalApp
    {
        /// <summary>
        /// Read on every access, so all paths below follow any later change of the working
        /// directory.
        /// </summary>
        private static string dir => Directory.GetCurrentDirectory();

        public static string FileSetting => Path.Combine(dir, "FeedBackSetting.json");

        public static string Archiver => Path.Combine(dir, "data\\7z.dll");

        /// <summary>
        /// Each read creates the temp folder if it is missing, via Definition.
        /// </summary>
        public static string DirArchiver => Definition(Path.GetTempPath(), @"Файлы для отправки");

        public static string FileError => Path.Combine(dir, "errrr.txt");

        public static string DirLog => Path.Combine(dir, "Logs");

        public static string DirCacher => Path.Combine(dir, "Fb\\CacheDb");

        public static string DirExport => Path.Combine(dir, @"Excel\Выгрузка на сайт\ГИС ЖКХ");

        public static string DirImport => Path.Combine(dir, @"Excel\Загрузка\ГИС МКД");

        private static string Definition(params string[] paths)
        {
            var path = Path.Combine(paths);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        public static List<string> GetFile(FeedBackSetting feedBackSetting)
        {
            var lis = new List<string>();

            if (feedBackSetting.FileLog)
                lis.Add(GetFile(DirLog));
            if (feedBackSetting.FileCache)
                lis.Add(GetFile(DirCacher));
            if (feedBackSetting.FileExport)
                lis.Add(GetFile(DirExport));
            if (feedBackSetting.FileImport)
                lis.Add(GetFile(DirImport));
            if (feedBackSetting.FileError)
                lis.Add(item: GetFile(file: FileError));
            // PersonalFiles must not be null here; the constructor sets an empty list. Missing
            // personal files come back as null and are dropped below.
            if (feedBackSetting.PersonalFiles.Count > 0)
                lis.AddRange(collection: feedBackSetting.PersonalFiles.Select(p => GetFile(file: p.FilePath)).ToList());

            lis = lis.Where(p => !string.IsNullOrEmpty(value: p)).ToList();

            return lis;
        }

        public static string GetFile(string directory = null, string file = "")
        {
            if (!string.IsNullOrEmpty(value: directory) && Directory.Exists(path: directory))
            {
                var files = Directory.GetFiles(path: directory);

                // Only top-level files count. With several, the one whose path sorts last wins,
                // e.g. of "a.log" and "b.log" the full path ending in "b.log".
                if (files.Length == 1)
                    file = files.Single();
                else
                if (files.Length == 0)
                    file = "";
                else
                    file = files.OrderByDescending(p => p).FirstOrDefault();
            }

            // Also reached when the directory is missing, in which case the file argument, "" by
            // default, fails and null is returned.
            if (string.IsNullOrEmpty(value: file) || !File.Exists(path: file))
            {
                AppContextHelper.Context.LogSystem.Log(message: $"Не найден файл в папке \"{directory ?? file}\"");
                return null;
            }

            return file;
        }

        public static string GetFileName(string pathFile)
        {
            var result = Path.GetFileNameWithoutExtension(path: pathFile);
            return result;
        }

        public static string GetFileNameFull(string pathFile)
        {
            var result = Path.GetFileName(path: pathFile);
            return result;
        }
    }
}
