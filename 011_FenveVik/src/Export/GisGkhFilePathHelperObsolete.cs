/*
 * Builds Windows folder paths for export files under a configured files root, split by INN, then
 * by document section, then by house, and can create those folders ahead of time. Each public path
 * method passes its section name to GetMKDPath. GetMKDPath picks the house folder, adds an
 * optional row number and shortens any result over 260 characters with TrimLength260.
 * CreateFolders finds the methods marked with the nested PathAttribute by reflection and calls
 * each one for the shared "Все" folder and for every given house, once per row number that
 * RowFolderCountAttribute lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObmeVio.DBModel.Repository;
using FenveVik.AppSettings;

namespace FenveVik.Export
{
    [Obsolete]
    public class GisGkhFilePathHelperObsolete
    {
        /// <summary>
        /// Set only by the constructor here, and used as the folder level between the files root
        /// and "ГИС ЖКХ".
        /// </summary>
        public string INN { get; protected set; }

        public GisGkhFilePathHelperObsolete(string inn)
        {
            INN = inn;
        }

        public string RootPath
        {
            get
            {
                // Built with literal backslashes rather than Path.Combine, so every path here uses
                // Windows separators.
                return $@"{AppSetting.PathSetting.FilesPath}\{INN}\ГИС ЖКХ";
            }
        }

        public string MKDRootPath
        {
            get
            {
                return Path.Combine(RootPath, "МКД");
            }
        }

        public string MKDAllFolder
        {
            get
            {
                // Used as the house folder when no house row is given, so "Все" holds the files
                // shared by all houses.
                return $@"Все";
            }
        }


        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars reports with '-', so the
        /// address can serve as one folder name; for example "д. 5/1" becomes "д. 5-1". An empty
        /// address is returned at once, and a null one fails on the Length check.
        /// </summary>
        public static string CorrectHouseName(string address)
        {
            if (address.Length == 0)
            {
                return address;
            }
            foreach (var invalidChar in Path.GetInvalidFileNameChars())
            {
                address = address.Replace(invalidChar, '-');
            }

            return address;
        }

        /// <summary>
        /// Shortens a path longer than 260 characters by cutting the end of its last segment long enough for the cut and
        /// adding "~N" before the extension. N counts up from 1 until no file exists at the result.
        /// Paths of 260 characters or fewer come back unchanged, so calling this again on its own
        /// result changes nothing.
        /// </summary>
        private static string TrimLength260(string path)
        {
            if (path.Length > 260)
            {
                // Example: a 270-character path gives lenR 10. A 30-character last name with "~1"
                // keeps its first 17 characters, so the new name is 19 characters and the path
                // becomes 259. When the last segment is too short for this cut, the nearest earlier
                // segment that is long enough is cut instead and the segments after it are kept.
                int lenR = path.Length - 260;
                string[] directories = path.Split('\\');

                int iCut = directories.Length - 1;
                // The kept segment needs at least lenR + 3 characters before its extension, which
                // leaves room for the cut, the "~1" marker and one remaining character.
                while (iCut > 0 && Path.GetFileNameWithoutExtension(directories[iCut]).Length < lenR + 3)
                {
                    iCut--;
                }

                // The path is split into the segments before the cut one, the cut segment's name
                // and extension, and the segments after it, which are added back unchanged.
                string[] directories2 = new string[iCut];
                Array.Copy(directories, directories2, iCut);

                string path2 = string.Join("\\", directories2);
                string sNmae = Path.GetFileNameWithoutExtension(directories[iCut]);
                string sEx = Path.GetExtension(directories[iCut]);
                string sTail = string.Concat(directories.Skip(iCut + 1).Select(d => "\\" + d));

                int i = 1;
                string path3;
                while (true)
                {
                    string sM = "~" + i;
                    // Each try shortens the name by lenR + 1 + the marker length and then adds the
                    // marker, so the result is one character under 260. For example, with "~2" the
                    // path is still 259 characters.
                    path3 = path2 + '\\' + sNmae.Remove(sNmae.Length - lenR - sM.Length - 1) + sM + sEx + sTail;
                    if (File.Exists(path3) == false)
                    {
                        path = path3;
                        break;
                    }
                    i++;
                }
            }

            return path;
        }

        /// <summary>
        /// The three-argument overload already trims its result, so this outer trim gets a path of
        /// 260 characters or fewer and leaves it as it is.
        /// </summary>
        private string GetMKDPath(object homeRow, string folderName)
        {
            return TrimLength260(GetMKDPath(homeRow, folderName, null));
            
        }

        private string GetMKDPath(object homeRow, string folderName, int? rowNum)
        {
            string mkdFolder;
            // A string row is used as the folder name as given, without CorrectHouseName. Any
            // other object must supply HOME_ADDRESS through DBRepository.
            if (homeRow == null)
            {
                mkdFolder = MKDAllFolder;
            }
            else if (homeRow.GetType() == typeof(string))
            {
                mkdFolder = Convert.ToString(homeRow);
            }
            else
            {
                mkdFolder = CorrectHouseName(DBRepository.GetStringValue(homeRow, "HOME_ADDRESS"));
            }

            // For example, section "Голосования" with no house row gives
            // RootPath\МКД\Голосования\Все.
            folderName = Path.Combine(MKDRootPath, folderName);
            folderName = Path.Combine(folderName, mkdFolder);

            if (rowNum.HasValue)
            {
                // Row number 3 adds a "3" subfolder below the house folder, such as
                // ...\Дополнительные соглашения\<house>\3.
                folderName = Path.Combine(folderName, rowNum.Value.ToString());
            }

            return TrimLength260(folderName);
        }
        //Прекращение управления
        [Path]
        public string GetMKDTerminateManageDocPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Причина расторжения договора"));
        }

        [Path]
        public string GetMKDVotingPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Голосования"));
            
        }

        [Path]
        public string GetMKDManageDocPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Договор управления"));
        }

        [Path]
        public string GetMKDManageCharterPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Устав"));
        }

        [Path]
        public string GetMKDOwnersProtocolPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Протокол собрания собственников"));
        }

        [Path]
        public string GetMKDOwnersAgreementPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Реестр собственников, подписавших договор"));
        }

        [Path]
        public string GetMKDOkProtocolPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Протокол открытого конкурса"));
        }

        [Path]
        public string GetMKDWorkingListBasePath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Основание выполняемых работ"));
        }

        [Path]
        [RowFolderCount(5)]
        public string GetMKDAdditionalAgreements(object homeRow, int rowNum)
        {
            return TrimLength260(GetMKDPath(homeRow, "Дополнительные соглашения", rowNum));
        }

        [Path]
        [RowFolderCount(50)]
        public string GetMeteringDeviceNodeProjects(object homeRow, int rowNum)
        {
            return TrimLength260(GetMKDPath(homeRow, "Проекты узлов учета", rowNum));
        }

        [Path]
        [RowFolderCount(50)]
        public string GetMeteringDeviceNodeCertificates(object homeRow, int rowNum)
        {
            return TrimLength260(GetMKDPath(homeRow, "Акты ввода узлов учета", rowNum));
        }

        [Path]
        [RowFolderCount(50)]
        public string GetPublicPropertyContractAttachments(object homeRow, int rowNum)
        {
            return TrimLength260(GetMKDPath(homeRow, "Документы ДОИ", rowNum));
        }

        [Path]
        public string GetDRSODocPath(object homeRow)
        {
            return TrimLength260(GetMKDPath(homeRow, "Договор ресурсоснабжения"));
        }

        [Path]
        [RowFolderCount(50)]
        public string GetOGFDataFiles(object homeRow, int rowNum)
        {
            return TrimLength260(GetMKDPath(homeRow, "ОЖФ", rowNum));
        }

        public void CreateFolders(IEnumerable<object> homeRows)
        {
            // The property folders are created before the per-house method folders. With null
            // homeRows only the property folders are created, not even the "Все" method folders.
            CreatePropertyFolders();
            if (homeRows != null)
            {
                CreateMethodsFolders(homeRows);
            }
        }

        private void CreatePropertyFolders()
        {
            IEnumerable<PropertyInfo> properties = typeof(GisGkhFilePathHelper).GetProperties().Cast<PropertyInfo>().Where(pi => Attribute.IsDefined(pi, typeof(PathAttribute)));

            foreach (var item in properties)
            {
                string folderName = Convert.ToString(item.GetValue(this));
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
            }
        }

        private void CreateMethodsFolders(IEnumerable<object> homes)
        {
            IEnumerable<MethodInfo> methodInfos = typeof(GisGkhFilePathHelperObsolete).GetMethods().Cast<MethodInfo>().Where(pi => Attribute.IsDefined(pi, typeof(PathAttribute)));

            foreach (var mi in methodInfos)
            {
                int?[] rowArr;
                // Methods without RowFolderCountAttribute get a single null entry, so they run
                // once with no row argument.
                RowFolderCountAttribute rowFolderCount = Attribute.GetCustomAttribute(mi, typeof(RowFolderCountAttribute)) as RowFolderCountAttribute;
                if (rowFolderCount != null)
                {
                    rowArr = Enumerable.Range(1, rowFolderCount.RowCount).Cast<int?>().ToArray();
                }
                else
                {
                    rowArr = new int?[1];
                }

                foreach (var rowNum in rowArr)
                {
                    CreateMKDFolder(mi, null, rowNum);

                    // The homes sequence is enumerated again for every method and every row
                    // number.
                    foreach (var home in homes)
                    {
                        CreateMKDFolder(mi, home, rowNum);
                    }
                }
            }
            
        }

        private void CreateMKDFolder(MethodInfo mi, object home, int? rowNum)
        {
            // The argument count must match the invoked method. Only methods with
            // RowFolderCountAttribute take a second parameter, and only they get non-null row
            // numbers; the boxed int? arrives as a boxed int, which fits their int parameter.
            object[] parameters = rowNum.HasValue? new object[] { home, rowNum } : new object[] { home };
            string folderName = Convert.ToString(mi.Invoke(this, parameters));
            // Directory.CreateDirectory also creates any missing parent folders, so the МКД,
            // section and house levels appear without separate calls.
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

        }

        /// <summary>
        /// Marks the members whose folders CreateFolders creates; it carries no data.
        /// </summary>
        class PathAttribute : Attribute
        {

        }

        /// <summary>
        /// Gives the count N of numbered row subfolders, 1 to N, that CreateFolders creates for a
        /// marked method.
        /// </summary>
        class RowFolderCountAttribute : Attribute
        {
            public int RowCount { get; set; }
            public RowFolderCountAttribute(int rowCount)
            {
                RowCount = rowCount;
            }
        }
    }
}
