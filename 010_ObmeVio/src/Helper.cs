namespace ObmeVio
{
    using System;
    using System.IO;

    internal class Helper
    {
        /// <summary>
        /// Преобразует строку с адресом МКД из ГИС ЖКХ
        /// в строку, пригодную для формирования имени папки
        /// </summary> 
        /// <param name="address">Адрес МКД</param>
        /// <returns>Измененная сторока, пригодная для формирования имени папки</returns>
        public static string CorrectPathName(string address)
        {
            // Every invalid file-name or path character becomes '-'; e.g. "Main St 5/2" gives
            // "Main St 5-2".
            foreach (var symbol in Path.GetInvalidFileNameChars())
            {
                address = address.Replace(symbol, '-');
            }

            foreach (var symbol in Path.GetInvalidPathChars())
            {
                address = address.Replace(symbol, '-');
            }

            return address;
        }

        /// <summary>
        /// Получает имя корневой папки
        /// </summary>
        /// <param name="fullPath">Полное имя папки</param>
        /// <returns>Имя корневой папки</returns>
        public static string GetTopFolderName(string fullPath)
        {
            // Strips the parent directory and the leading separator, leaving the last segment;
            // e.g. "C:\a\b" gives "b".
            return fullPath.Replace(Path.GetDirectoryName(fullPath), string.Empty).TrimStart(Path.DirectorySeparatorChar);
        }
    }
}
