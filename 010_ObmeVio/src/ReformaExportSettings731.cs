/*
 * Holds export options as a mutable set of properties: an archive year, an import path, export
 * flags for each data section, a save flag, a file delay and CheckUO. The constructor fills in the
 * defaults, and callers change them afterwards.
 */
namespace ObmeVio
{
    class ReformaExportSettings731
    {

        public int ArchiveYear { get; set; }
        public bool NotEmptyOnly { get; set; }
        public string ImportFilesPath { get; set; }
        public bool ExportFiles { get; set; }
        public bool ExportOnlyFiles{ get; set; }
        public bool ExportFinance { get; set; }
        public bool ExportMainInfo { get; set; }
        public bool ExportLifts { get; set; }
        public bool ExportManage { get; set; }
        public bool ExportIngener { get; set; }
        public bool ExportConstract { get; set; }
        public bool ExportPostavshik { get; set; }

        public bool Save { get; set; }
        /// <summary>
        /// Files and finance export by default, and FileTimeDelay starts at 3. Every other flag
        /// stays false, ArchiveYear stays 0 and ImportFilesPath stays null, which are the language
        /// defaults.
        /// </summary>
        public ReformaExportSettings731()
        {
            NotEmptyOnly = false;
            ExportFiles = true;
            ExportOnlyFiles = false;
            ExportFinance = true;
            Save = false;
            FileTimeDelay = 3;
        }

        public int FileTimeDelay { get; set; }
        public bool CheckUO { get; set; }
    }
}
