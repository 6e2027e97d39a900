/*
 * Appends log lines to one text file per day under LogPath, with the name built from the date and
 * the log id. Each Log call opens, writes and closes the file under the base lock, so writes from
 * several threads do not interleave. Init empties today's file if it exists and then writes a
 * start line.
 */
using System;
using System.IO;
using System.Text;

namespace FenveVik.Logging
{
    public class FileLogger : LogBase
    {
        /// <summary>
        /// Идентификатор лога, хранится в поле Destination
        /// </summary>
        private readonly string _logId = "";

        public string LogPath { get; set; }

        public FileLogger(string filePath, LogLevel level, string logId, string destination)
            : base(level, new LogFormater(), destination)
        {
            LogPath = filePath;
            _logId = logId;
        }

        public override void Init()
        {
            ClearLog();
            Log("Start logging");
        }

        public override void Log(string message, bool includeTimeSpamp = true)
        {
            lock (LockObj)
                using (StreamWriter writer = new StreamWriter(GetFileName(), true, Encoding.UTF8))
                {
                    writer.WriteLine(Formater.FormatMessage(message, includeTimeSpamp));
                    writer.Close();
                }
        }

        public override bool IsOwnDestination(object dest)
        {
            string str = dest as string;
            if (str != null && str == _logId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Возвращает полный путь к текущему файлу.
        /// </summary>
        public string GetFileName()
        {
            // DateTime.Today changes the name at midnight, so logging continues in a new file
            // following the pattern yyyy-MM-dd_<id> log.txt.
            return Path.Combine(LogPath, $"{DateTime.Today:yyyy-MM-dd}_{_logId} log.txt");
        }

        public override void ClearLog()
        {
            // Only an existing file is rewritten, and its content becomes a single "++" marker
            // line.
            if (File.Exists(GetFileName()))
                using (StreamWriter writer = new StreamWriter(GetFileName(), false))
                {
                    writer.WriteLine("++\n");
                    writer.Close();
                }
        }

        /// <summary>
        /// Удаляет старые файлы лога.
        /// </summary>
        /// <param name="days">Удалить файлы лога старше указанного количества дней</param>
        /// <returns>Количество удаленных файлов</returns>
        public int ClearDirOldFiles(int days)
        {
            int delFileNum = 0;

            // With days = 7, files last written before midnight seven days ago are removed. This
            // covers every .txt in the folder, not only this logger's files.
            DateTime oldFileDate = DateTime.Today.AddDays(-days);

            foreach (string fileName in Directory.GetFiles(LogPath, "*.txt", SearchOption.TopDirectoryOnly))
                if (File.GetLastWriteTime(fileName) < oldFileDate)
                {
                    File.Delete(fileName);
                    delFileNum++;
                }

            return delFileNum;
        }
    }
}
