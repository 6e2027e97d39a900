using ObmeVio.DBModel.Repository;
using FenveVik.AppSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace FenveVik.Export
{
    public class ReformaFilePathHelper882
    {
        /// <summary>
        /// ИНН организации
        /// </summary>
        public string INN { get; protected set; }
        /// <param name="inn">ИНН</param>
        public ReformaFilePathHelper882(string inn)
        {
            INN = inn;
        }
        /// <summary>
        /// Корневая папка
        /// </summary>
        public string RootPath
        {
            get
            {
                // The root folder is the configured files path, then the INN, then the "882п"
                // folder. An empty INN leaves a double separator in the path.
                return string.Format("{0}\\{1}\\882п", AppSetting.PathSetting.FilesPath, INN);
            }
        }
        /// <summary>
        /// Корневая анкетная папка
        /// </summary>
        public string AnketaRootPath
        {
            get
            {
                return Path.Combine(RootPath, "Организация");
            }
        }
        /// <summary>
        /// Коневая папка МКД
        /// </summary>
        public string MKDRootPath
        {
            get
            {
                return Path.Combine(RootPath, "МКД");
            }
        }
        /// <summary>
        /// Папка для файлов, которые не были прибитые к конкретному МКД
        /// </summary>
        public string MKDAllFolder
        {
            get
            {
                // This is a folder name, not a full path. GetMKDPath joins it under each section
                // folder.
                return "Все";
            }
        }
        /// <summary>
        /// Папка для "Бухгалтерского баланса"
        /// </summary>
        [Path]
        public string AnketaFinancePath
        {
            get
            {
                return Path.Combine(AnketaRootPath, "Годовая бухгалтерская отчетность");
            }
        }
        /// <summary>
        /// Папка для "Нарушений"
        /// </summary>
        [Path]
        [RowFolderCount(100)]
        public string AnketaPenalty
        {
            get
            {
                return Path.Combine(AnketaRootPath, "Нарушения");
            }
        }
        /// <summary>
        /// Папка для "Лицензий"
        /// </summary>
        [Path]
        [RowFolderCount(5)]
        public string AnketaLicense
        {
            get
            {
                return Path.Combine(AnketaRootPath, "Лицензии");
            }
        }

        /// <summary>
        /// Коррекция имени на имена, допустимые для файловой системы
        /// </summary>
        /// <param name="address">Полный путь с именем файла</param>
        /// <returns>Исправленный путь</returns>
        public static string CorrectPathName(string address)
        {
            // An empty address is returned at once, because GetDirectoryName would fail on it.
            if (address.Length == 0) return address;

            // Characters invalid in any path are replaced first, so the path calls below accept it.
            // The path is then shortened before file name characters are replaced. The split in
            // TrimLength260 therefore sees the raw backslashes, and the suffix numbering checks the
            // files under their final names.
            foreach (var ch in Path.GetInvalidPathChars())
            {
                address = address.Replace(ch, '-');
            }
            address = TrimLength260(address);

            var directoryName = Path.GetDirectoryName(address);

            foreach (var ch in Path.GetInvalidPathChars())
            {
                directoryName = directoryName.Replace(ch, '-');
            }

            var fileName = Path.GetFileName(address);

            foreach (var ch in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(ch, '-');
            }

            address = Path.Combine(directoryName, fileName);

            return address;
        }
        /// <summary>
        /// Укорачивает длину полного имени с расширением до 260 символов
        /// </summary>
        /// <param name="address">Полное имя с расширением</param>
        /// <returns>Укороченное полное имя с расширением</returns>
        private static string TrimLength260(string address)
        {
            // Only paths longer than 260 characters are shortened; shorter ones are returned
            // unchanged and the file system is not checked.
            if (address.Length > 260)
            {
                var delta = address.Length - 260;
                var idx = 0;
                var parts = address.Split('\\');
                var folders = new string[parts.Length - 1];
                Array.Copy(parts, folders, parts.Length - 1);
                var fullName = string.Join("\\", folders);
                var file = Path.GetFileNameWithoutExtension(parts[parts.Length - 1]);
                var ext = Path.GetExtension(parts[parts.Length - 1]);

                // The loop ends only on a name that does not exist yet, trying ~1, ~2 and so on,
                // so two long names that share a prefix do not overwrite each other's file.
                while (true)
                {
                    idx++;
                    var idxStr = "~" + idx;
                    // The file name loses delta plus the suffix length plus one characters, so the
                    // result is about 259 characters. For a 270-character path with "~1", 10 + 2 +
                    // 1 = 13 characters are cut and the path ends up one character under the
                    // limit. If the name is shorter than that cut, Remove gets a negative index
                    // and throws.
                    var newAddress = fullName + '\\' + file.Remove(file.Length - delta - idxStr.Length - 1) + idxStr + ext;

                    if (!File.Exists(newAddress))
                    {
                        address = newAddress;
                        break;
                    }
                }
            }

            return address;
        }

        /// <summary>
        /// Получить путь к папке МКД
        /// </summary>
        /// <param name="homeRow">Строка с данными МКД</param>
        /// <param name="folderName">Имя папки</param>
        /// <returns>Путь</returns>
        private string GetMKDPath(object homeRow, string folderName)
        {
            return GetMKDPath(homeRow, folderName, null);
        }
        /// <summary>
        /// Получить путь к папке МКД
        /// </summary>
        /// <param name="homeRow">Строка с данными МКД</param>
        /// <param name="folderName">Имя папки</param>
        /// <param name="rowNum">Папка с таким именем</param>
        /// <returns>Путь</returns>
        private string GetMKDPath(object homeRow, string folderName, int? rowNum)
        {
            string folder;
            // A null row gives the shared folder for files not tied to any building.
            if (homeRow == null)
            {
                folder = MKDAllFolder;
            }
            else
            {
                // A string row is used directly as the folder name. Any other row object has its
                // address read from the HOME_ADDRESS field.
                if (homeRow.GetType() == typeof(string))
                {
                    folder = Convert.ToString(homeRow);
                }
                else
                {
                    folder = DBRepository.GetStringValue(homeRow, "HOME_ADDRESS");
                }
                // Only addresses are sanitized. The "Все" folder used for a null row is a fixed
                // name.
                folder = CorrectPathName(folder);
            }
            folderName = Path.Combine(MKDRootPath, folderName);
            folderName = Path.Combine(folderName, folder);
            if (rowNum.HasValue)
            {
                folderName = Path.Combine(folderName, rowNum.Value.ToString());
            }

            return folderName;
        }


        /// <summary>
        /// MKD. Путь к папкам по описанию тарифов (ЦО, ЭЭ, ГВС и т.д.)
        /// </summary>
        [Path]
        [RowFolderCount(20)]
        public string GetMKDCommunalServiceTarifDescriptionPath(object homeRow, int serviceID)
        {
            string directory = string.Empty;
            switch (serviceID)
            {
                case 1:
                    directory = "ЦО";
                    break;
                case 2:
                    directory = "ЭЭ";
                    break;
                case 3:
                    directory = "Газ";
                    break;
                case 6:
                    directory = "ГВС";
                    break;
                case 7:
                    directory = "ХВС";
                    break;
                case 8:
                    directory = "Кан";
                    break;
                case 9:
                    directory = "ТепГВС";
                    break;
                case 10:
                    directory = "ХолГВС";
                    break;
                case 11:
                    directory = "ГазГВС";
                    break;
                case 12:
                    directory = "КомпТепГВС";
                    break;
                case 13:
                    directory = "КомпТепНосГВС";
                    break;
                case 14:
                    directory = "ТвКомОтх";
                    break;
            }
            // An unknown service ID gives an empty path. CreateMKDFolder skips empty paths, so no
            // tariff folder is created for such IDs.
            if (string.IsNullOrEmpty(directory))
            {
                return string.Empty;
            }
            return GetMKDPath(homeRow, @"Описание тарифа коммунальных услуг\" + directory);
        }

        /// <summary>
        /// MKD. Путь к папке "Копии договора управления"
        /// </summary>
        [Path]
        public string GetMKDManageDocCopyPath(object homeRow)
        {
            return GetMKDPath(homeRow, @"Копия договора управления");
        }

        /// <summary>
        /// MKD. Путь к папкам "Копии протокола общего собрания"
        /// </summary>
        [Path]
        [RowFolderCount(18)]
        public string GetMKDProtocolPath(object homeRow, int rowNum)
        {
            return GetMKDPath(homeRow, @"Протоколы общего собрания", rowNum);
        }

        /// <summary>
        /// Создать папки для МКД
        /// </summary>
        /// <param name="homeRows">Строки с данными МКД</param>
        public void CreateFolders(IEnumerable<object> homeRows)
        {
            // Property folders are created first, so the organization tree exists before any
            // building folders.
            CreatePropertyFolders();
            CreateMethodsFolders(homeRows);
        }
        /// <summary>
        /// Создать папки для свойств-путей
        /// </summary>
        private void CreatePropertyFolders()
        {
            // Every public property marked [Path] is created on disk. A new path property needs
            // the attribute, or its folder will not be created.
            foreach (var pi in typeof(ReformaFilePathHelper882).GetProperties().Cast<PropertyInfo>().Where(pi => Attribute.IsDefined(pi, typeof(PathAttribute))))
            {
                var path = Convert.ToString(pi.GetValue(this, null));
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                var rowi = Attribute.GetCustomAttribute(pi, typeof(RowFolderCountAttribute)) as RowFolderCountAttribute;
                if (rowi != null)
                {

                    // With a RowFolderCount of N, numbered subfolders 1 to N are created under the
                    // path, for example 1 to 100 for penalties.
                    foreach (var rownum in Enumerable.Range(1, rowi.RowCount).Cast<int?>().ToArray())
                    {
                        var fullPath = Path.Combine(path, rownum.ToString());
                        if (!Directory.Exists(fullPath))
                        {
                            Directory.CreateDirectory(fullPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Создать папки для методов-путей
        /// </summary>
        /// <param name="homes">Список МКД</param>
        private void CreateMethodsFolders(IEnumerable<object> homes)
        {
            // Each public method marked [Path] is called through reflection. Its parameters must
            // be (row) or (row, int rowNum), matching how CreateMKDFolder builds the argument
            // list.
            foreach (var mi in typeof(ReformaFilePathHelper882).GetMethods().Cast<MethodInfo>().Where(pi => Attribute.IsDefined(pi, typeof(PathAttribute))))
            {
                int?[] rowNums = null;
                var rowi = Attribute.GetCustomAttribute(mi, typeof(RowFolderCountAttribute)) as RowFolderCountAttribute;
                if (rowi != null)
                {
                    // The row numbers are typed as nullable so that one loop can handle both
                    // numbered and unnumbered paths.
                    rowNums = Enumerable.Range(1, rowi.RowCount).Cast<int?>().ToArray();
                }
                else
                {
                    // A single null entry means the method is called once with only the row
                    // argument.
                    rowNums = new int?[] { null };
                }
                foreach (var rowNum in rowNums)
                {
                    // The shared "Все" folder is created first, then one folder for each building,
                    // for every row number.
                    CreateMKDFolder(mi, null, rowNum);
                    foreach (var home in homes)
                    {
                        CreateMKDFolder(mi, home, rowNum);
                    }
                }
            }
        }
        /// <summary>
        /// Создать папку для МКД
        /// </summary>
        private void CreateMKDFolder(MethodInfo mi, object home, int? rowNum)
        {
            // When a row number is given, it is passed as a second argument. This only matches
            // methods that accept a row number.
            var param = rowNum.HasValue ? new object[] { home, rowNum } : new object[] { home };
            var path = Convert.ToString(mi.Invoke(this, param));
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }


        #region Атрибуты для класса ReformaFilePathHelper882
        /// <summary>
        /// Указывает, что это свойство является именем пути
        /// </summary>
        class PathAttribute : Attribute
        {
            /// <summary>
            /// A marker with no data. Only its presence is checked.
            /// </summary>
            public PathAttribute()
            {
            }
        }
        /// <summary>
        /// Указывает, что для данного пути будут создаваться папки для строк начиная с 1 и до указанного значения
        /// </summary>
        class RowFolderCountAttribute : Attribute
        {
            public int RowCount { get; set; }
            public RowFolderCountAttribute(int rowCount)
            {
                RowCount = rowCount;
            }
        }
        #endregion
    }
}
