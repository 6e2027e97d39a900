/*
 * Holds a flat set of mutable export options, mostly on/off switches for which sections to export,
 * plus a path and a delay value, with defaults applied when an instance is created.
 */
namespace ObmeVio
{
    internal class ReformaExportSettings882
    {
        public string ImportFilesPath { get; set; }
        public bool ExportFiles { get; set; }
        public bool ExportOnlyFiles { get; set; }
        public bool ExportMainInfo { get; set; }
        public bool ExportLifts { get; set; }
        public bool ExportManage { get; set; }
        public bool Save { get; set; }
        /// <summary>
        /// This class sets no unit or range for the delay; the constructor starts it at 3.
        /// </summary>
        public int FileTimeDelay { get; set; }
        public bool DeleteFilesFromSait { get; set; }

        /// <summary>
        /// ExportFiles starts on, ExportOnlyFiles and Save start off, and FileTimeDelay starts at
        /// 3; every flag not set here, including those declared below, starts false, and
        /// ImportFilesPath starts null.
        /// </summary>
        public ReformaExportSettings882()
        {
            ExportFiles = true;
            ExportOnlyFiles = false;
            Save = false;
            FileTimeDelay = 3;
        }

        public bool ExportIngener { get; set; }

        public bool ExportMetering { get; set; }

        public bool ExportConstract { get; set; }

        public bool ExportCompleteWork { get; set; }

        public bool ExportUtilities { get; set; }

        public bool ExportCommonProperty { get; set; }

        public bool ExportCapitalRepair { get; set; }

        public bool ExportCommonMeeting { get; set; }

        public bool ExportReportMainInfo { get; set; }

        public bool ExportReportCompleteWork { get; set; }

        public bool ExportReportWorkQualityClaims { get; set; }

        public bool ExportReportUtilitesVolume { get; set; }

        public bool ExportReportUtilites { get; set; }

        public bool ExportReportClaimWork { get; set; }
    }
}
